/*
 * Hosts the API as minimal endpoints over the ABP module: the module registers the services and is
 * initialized once the app is built, a middleware turns KeyNotFoundException into a 404, and each
 * route group requires a read permission while write routes add their own. List inputs are read
 * from the query string through a JSON round trip.
 */
using Zalvotia.Ics.SteamCuring;
using Zalvotia.Ics.SteamCuring.Clients;
using Zalvotia.Ics.SteamCuring.Clients.Dtos;
using Zalvotia.Ics.SteamCuring.Permissions;
using Zalvotia.Ics.SteamCuring.Records;
using Zalvotia.Ics.SteamCuring.Records.Dtos;
using System.Text.Json;
using Volo.Abp;

var builder = WebApplication.CreateBuilder(args);
await builder.Services.AddApplicationAsync<SteamCuringHttpApiHostModule>();
var app = builder.Build();
// Runs the modules' initialization, which creates the database schema; it needs the built app's
// service provider, so it must follow Build.
await app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().InitializeAsync(app.Services);

// Only KeyNotFoundException is caught, including from the endpoints after it, and the response is
// a bare 404 with no body; other exceptions propagate.
app.Use(async (context, next) =>
{
    try
    {
        await next();
    }
    catch (KeyNotFoundException)
    {
        context.Response.StatusCode = StatusCodes.Status404NotFound;
    }
});

var api = app.MapGroup("api/" + SteamCuringRemoteServiceConsts.ModuleName);

// Group and route policies add up, so creating a station needs both the Default and the Create
// permission.
var clients = api.MapGroup("clients").RequireAuthorization(SteamCuringPermissions.SteamCuringClient.Default);
clients.MapGet("", (ISteamCuringClientAppService service, HttpRequest request) => service.GetListAsync(FromQuery<SteamCuringClientGetListInput>(request)));
clients.MapGet("all", (ISteamCuringClientAppService service) => service.GetAllListAsync());
clients.MapGet("{id}", (ISteamCuringClientAppService service, Guid id) => service.GetAsync(id));
clients.MapPost("", (ISteamCuringClientAppService service, CreateUpdateSteamCuringClientDto input) => service.CreateAsync(input))
    .RequireAuthorization(SteamCuringPermissions.SteamCuringClient.Create);
clients.MapPut("{id}", (ISteamCuringClientAppService service, Guid id, CreateUpdateSteamCuringClientDto input) => service.UpdateAsync(id, input))
    .RequireAuthorization(SteamCuringPermissions.SteamCuringClient.Update);
clients.MapPost("{id}/bind-component", (ISteamCuringClientAppService service, Guid id, BindComponentSteamCuringClientDto input) => service.BindComponentAsync(id, input))
    .RequireAuthorization(SteamCuringPermissions.SteamCuringClient.Update);
clients.MapDelete("{id}", (ISteamCuringClientAppService service, Guid id) => service.DeleteAsync(id))
    .RequireAuthorization(SteamCuringPermissions.SteamCuringClient.Delete);

var beamRecords = api.MapGroup("beam-records").RequireAuthorization(SteamCuringPermissions.SteamCuringBeamRecord.Default);
beamRecords.MapGet("", (ISteamCuringBeamRecordAppService service, HttpRequest request) => service.GetListAsync(FromQuery<SteamCuringBeamRecordGetListInput>(request)));
beamRecords.MapGet("{id}", (ISteamCuringBeamRecordAppService service, Guid id) => service.GetAsync(id));
beamRecords.MapGet("by-beam/{beamId}", (ISteamCuringBeamRecordAppService service, Guid beamId) => service.GetByBeamIdAsync(beamId));

var records = api.MapGroup("records").RequireAuthorization(SteamCuringPermissions.SteamCuringRecord.Default);
records.MapGet("", (ISteamCuringRecordAppService service, HttpRequest request) => service.GetListAsync(FromQuery<SteamCuringRecordGetListInput>(request)));
records.MapGet("{id}", (ISteamCuringRecordAppService service, Guid id) => service.GetAsync(id));
// Literal segments such as cache and all outrank the {id} parameter in routing, so they never
// reach GetAsync.
records.MapGet("cache", (ISteamCuringRecordAppService service) => service.GetCacheListAsync());
records.MapGet("cache/{clientId}", (ISteamCuringRecordAppService service, Guid clientId) => service.GetCacheAsync(clientId));
records.MapGet("by-component/{componentId}", (ISteamCuringRecordAppService service, Guid componentId) => service.GetListByComponentIdAsync(componentId));

app.Run();

static T FromQuery<T>(HttpRequest request)
{
    // Query values become a string dictionary that is serialized and read back with web defaults,
    // which ignore name case and accept numbers in strings; e.g. ?name=list&skipCount=1 gives Name
    // list and SkipCount 1, and repeated keys arrive comma-joined.
    return JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(request.Query.ToDictionary(q => q.Key, q => q.Value.ToString())), JsonSerializerOptions.Web)!;
}
