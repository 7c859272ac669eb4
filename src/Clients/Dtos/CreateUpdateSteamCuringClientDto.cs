/*
 * Input used by both create and update of a client, holding an optional name and code.
 */
using System;

namespace Zalvotia.Ics.SteamCuring.Clients.Dtos
{
    [Serializable]
    public class CreateUpdateSteamCuringClientDto
    {
        public string? Name { get; set; }

        public string? Code { get; set; }
    }
}
