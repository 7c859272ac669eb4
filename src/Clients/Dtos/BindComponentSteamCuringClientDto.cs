/*
 * Body for BindComponentAsync, giving an optional component id and name for one client.
 */
using System;

namespace Zalvotia.Ics.SteamCuring.Clients.Dtos
{
    [Serializable]
    public class BindComponentSteamCuringClientDto
    {
        public Guid? ComponentId { get; set; }

        public string? ComponentName { get; set; }
    }
}
