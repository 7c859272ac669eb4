/*
 * Integration tests run the host in memory on a new temporary SQLite file and call its routes over
 * HTTP, with JWTs the factory signs itself whose scope claim lists permission names. One factory
 * and database serve the whole test class, and fixed readings and beam records are seeded once, so
 * tests that add stations use distinct names to keep their filters apart.
 */
using Zalvotia.Ics.SteamCuring.Clients;
using Zalvotia.Ics.SteamCuring.Clients.Dtos;
using Zalvotia.Ics.SteamCuring.EntityFrameworkCore;
using Zalvotia.Ics.SteamCuring.Permissions;
using Zalvotia.Ics.SteamCuring.Records;
using Zalvotia.Ics.SteamCuring.Records.Dtos;
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;
using Xunit;

namespace Zalvotia.Ics.SteamCuring
{
    /// <summary>
    /// The host on a fresh database, accepting the tokens that it mints with its own key.
    /// </summary>
    public class SteamCuringFactory : WebApplicationFactory<Program>
    {
        /// <summary>
        /// The same base64 key goes into the host's bearer settings and into the signing
        /// credentials, so minted tokens validate.
        /// </summary>
        private const string Key = "c3RlYW0tY3VyaW5nIHRlc3Qgc2lnbmluZyBrZXkgMzI=";

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            // A new file name per factory keeps each run's data apart.
            builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempPath()}{Guid.NewGuid()}.db");
            builder.UseSetting("Authentication:Schemes:Bearer:SigningKeys:0:Issuer", "dotnet-user-jwts");
            builder.UseSetting("Authentication:Schemes:Bearer:SigningKeys:0:Value", Key);
        }

        public HttpClient CreateAuthorizedClient(params string[] scopes)
        {
            var client = CreateClient(new() { BaseAddress = new Uri("http://localhost/api/steamCuring/") });
            // Each requested scope becomes a value of the scope claim, which the permission
            // policies look for.
            client.DefaultRequestHeaders.Authorization = new("Bearer", new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
            {
                Issuer = "dotnet-user-jwts",
                Audience = "http://127.0.0.1:5000",
                Claims = new Dictionary<string, object> { ["scope"] = scopes },
                SigningCredentials = new(new SymmetricSecurityKey(Convert.FromBase64String(Key)), SecurityAlgorithms.HmacSha256)
            }));
            return client;
        }
    }

    /// <summary>
    /// Readings R of stations A and B, and records BR of the beam Component, as the stations' side writes them.
    /// </summary>
    public class SteamCuringTests(SteamCuringFactory factory) : IClassFixture<SteamCuringFactory>
    {
        private static readonly DateTime T0 = new(2026, 3, 1, 8, 0, 0);
        private static readonly Guid A = Guid.NewGuid(), B = Guid.NewGuid(), Component = Guid.NewGuid();
        private static readonly Guid[] R = { Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid() }, BR = { Guid.NewGuid(), Guid.NewGuid() };
        /// <summary>
        /// Field initializers run for every test instance, so Seed runs before each test, and the
        /// client carries every permission name.
        /// </summary>
        private readonly HttpClient _http = Seed(factory).CreateAuthorizedClient(SteamCuringPermissions.GetAll());

        private static SteamCuringFactory Seed(SteamCuringFactory factory)
        {
            using var scope = factory.Services.CreateScope();
            var db = scope.ServiceProvider.GetRequiredService<SteamCuringDbContext>();
            // Seeds only when station A is absent, so the shared database is filled once.
            if (db.Clients.Find(A) == null)
            {
                // A's readings carry the component and B's don't; Code is the index as text, and
                // times are hours after T0.
                SteamCuringRecord Reading(int i, Guid clientId, double hours) => new() { Id = R[i], ClientId = clientId, ComponentId = clientId == A ? Component : null, Code = $"{i}", RecordTime = T0.AddHours(hours) };
                DateTime? At(double hours) => T0.AddHours(hours);
                // Readings fall at 0, 24, 26 and 63.5 hours; BR[0] holds from 1.5 hours with no
                // cool-down, and BR[1] starts a day later with holding at 25 hours, before its
                // warm-up at 26.
                db.AddRange(new SteamCuringClient { Id = A, Name = "A" }, new SteamCuringClient { Id = B }, Reading(0, A, 0), Reading(1, A, 24), Reading(2, B, 26), Reading(3, A, 63.5),
                    new SteamCuringBeamRecord { Id = BR[0], ClientId = A, BeamId = Component, StartTime = T0, WarmUpStartTime = T0, HoldingStartTime = At(1.5) },
                    new SteamCuringBeamRecord { Id = BR[1], ClientId = B, BeamId = Component, StartTime = T0.AddDays(1), WarmUpStartTime = At(26), HoldingStartTime = At(25), CoolDownStartTime = At(27), EndTime = At(28) });
                db.SaveChanges();
            }

            return factory;
        }

        private static async Task<T> ReadAsync<T>(Task<HttpResponseMessage> response)
        {
            return (await (await response).EnsureSuccessStatusCode().Content.ReadFromJsonAsync<T>())!;
        }

        private async Task<Guid[]> IdsAsync(string path)
        {
            // Works on any list or paged result, keeping only the ids in the order the server sent
            // them.
            return (await ReadAsync<ListResultDto<EntityDto<Guid>>>(_http.GetAsync(path))).Items.Select(i => i.Id).ToArray();
        }

        private async Task<Guid> CreateAsync(string name)
        {
            // The code is the upper-cased name, so list beta gets code LIST BETA.
            return (await ReadAsync<SteamCuringClientDto>(_http.PostAsJsonAsync("clients", new CreateUpdateSteamCuringClientDto { Name = name, Code = name.ToUpper() }))).Id;
        }

        private Task<SteamCuringClientDto> BindAsync(Guid id, Guid? componentId)
        {
            return ReadAsync<SteamCuringClientDto>(_http.PostAsJsonAsync($"clients/{id}/bind-component", new BindComponentSteamCuringClientDto { ComponentId = componentId, ComponentName = "C" }));
        }

        [Fact]
        public async Task Stations_create_get_update_delete_then_404()
        {
            var id = await CreateAsync("crud");
            await _http.PutAsJsonAsync($"clients/{id}", new CreateUpdateSteamCuringClientDto { Name = "renamed" });
            var updated = await ReadAsync<SteamCuringClientDto>(_http.GetAsync($"clients/{id}"));
            // The PUT omitted Code, so mapping copied null over it, and the change time was
            // stamped.
            Assert.Equal(("renamed", null, true), (updated.Name, updated.Code, updated.LastModificationTime != null));

            await _http.DeleteAsync($"clients/{id}");
            // Soft-deleted stations are filtered out, so the lookup throws KeyNotFoundException
            // and the middleware answers 404.
            Assert.Equal(HttpStatusCode.NotFound, (await _http.GetAsync($"clients/{id}")).StatusCode);
            Assert.DoesNotContain(id, await IdsAsync("clients/all"));
        }

        [Fact]
        public async Task Stations_bind_list_and_unbind()
        {
            var alpha = await CreateAsync("list alpha");
            var beta = await CreateAsync("list beta");
            var bound = await BindAsync(alpha, Component);
            Assert.Equal((Component, "C"), (bound.ComponentId, bound.ComponentName));

            // Both names contain list, and newest first puts beta ahead of alpha.
            Assert.Equal(new[] { beta, alpha }, await IdsAsync("clients?name=list"));
            // Only LIST BETA contains T BETA as a substring.
            Assert.Equal(new[] { beta }, await IdsAsync("clients?code=T BETA"));
            Assert.Equal(new[] { alpha }, await IdsAsync($"clients?componentId={Component}"));
            // Name descending gives beta, alpha; skipping one and taking one leaves alpha.
            Assert.Equal(new[] { alpha }, await IdsAsync("clients?name=list&sorting=name desc&skipCount=1&maxResultCount=1"));
            Assert.Null((await BindAsync(alpha, null)).ComponentId);
        }

        [Fact]
        public async Task Permissions_guard_the_routes()
        {
            // No token gives 401; the next token has read scopes for stations and readings only.
            Assert.Equal(HttpStatusCode.Unauthorized, (await factory.CreateClient().GetAsync("api/steamCuring/clients")).StatusCode);
            var http = factory.CreateAuthorizedClient(SteamCuringPermissions.SteamCuringClient.Default, SteamCuringPermissions.SteamCuringRecord.Default);
            // The station group's policy passes, but the Create policy added on this route does
            // not.
            Assert.Equal(HttpStatusCode.Forbidden, (await http.PostAsJsonAsync("clients", new CreateUpdateSteamCuringClientDto())).StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, (await http.GetAsync("beam-records")).StatusCode);

            var definitions = factory.Services.GetRequiredService<PermissionDefinitionManager>();
            // Every name except the group name must be a defined permission, or the policy
            // provider would not turn it into a scope check.
            Assert.All(SteamCuringPermissions.GetAll().Where(n => n != SteamCuringPermissions.GroupName), n => Assert.NotNull(definitions.GetOrNull(n)));
        }

        [Fact]
        public async Task Beam_records_get_list_and_by_beam()
        {
            // Default sort is StartTime descending, and BR[1] starts a day after BR[0].
            Assert.Equal(new[] { BR[1], BR[0] }, await IdsAsync("beam-records"));

            // A normal warm-up and a missing cool-down start, then a holding start before warm-up.
            var first = await ReadAsync<SteamCuringBeamRecordDto>(_http.GetAsync($"beam-records/{BR[0]}"));
            // Warm-up to holding is 1.5 hours, 5400 seconds; holding time is 0 while no cool-down
            // start exists.
            Assert.Equal(("A", 5400u, 0u), (first.Client!.Name, first.WarmUpSecond, first.HoldingSecond));
            var latest = await ReadAsync<SteamCuringBeamRecordDto>(_http.GetAsync($"beam-records/by-beam/{Component}"));
            // BR[1] is the beam's latest run; a holding start before warm-up gives 0 warm-up
            // seconds, holding runs from 25 to 27 hours, 7200 seconds, and cool-down from 27 to
            // 28, 3600.
            Assert.Equal((BR[1], 0u, 7200u, 3600u), (latest.Id, latest.WarmUpSecond, latest.HoldingSecond, latest.CoolDownSecond));
        }

        /// <summary>
        /// Station A, a code containing 1 and the component leave only R1; a two-hour range on the
        /// day after T0 keeps R2 and R1, newest first; whole days from that day through the next
        /// keep R3, R2 and R1.
        /// </summary>
        [Theory]
        [InlineData("clientId={0}&code=1&componentId={1}", new[] { 1 })]
        [InlineData("startTime=2026-03-02T08:00&endTime=2026-03-02T10:00", new[] { 2, 1 })]
        [InlineData("startDate=2026-03-02T12:00&endDate=2026-03-03", new[] { 3, 2, 1 })]
        public async Task Readings_list_filters_and_ranges(string query, int[] expected)
        {
            Assert.Equal(expected.Select(i => R[i]), await IdsAsync("records?" + string.Format(query, A, Component)));
        }

        [Fact]
        public async Task Readings_get_current_and_history()
        {
            Assert.Equal("A", (await ReadAsync<SteamCuringRecordDto>(_http.GetAsync($"records/{R[0]}"))).Client!.Name);
            // Latest per station is R3 for A and R2 for B; both sides are sorted because the query
            // fixes no order.
            Assert.Equal(new[] { R[2], R[3] }.Order(), (await IdsAsync("records/cache")).Order());
            Assert.Equal(R[3], (await ReadAsync<SteamCuringRecordDto>(_http.GetAsync($"records/cache/{A}"))).Id);
            // The component id is no station's id, so there is no reading to return.
            Assert.Equal(HttpStatusCode.NotFound, (await _http.GetAsync($"records/cache/{Component}")).StatusCode);
            // Only A's readings carry the component, oldest first.
            Assert.Equal(new[] { R[0], R[1], R[3] }, await IdsAsync($"records/by-component/{Component}"));
        }
    }
}
