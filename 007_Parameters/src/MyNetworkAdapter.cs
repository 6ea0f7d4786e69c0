/*
 * Holds plain data: an adapter's name resource, media subtype, PnP instance ID and physical
 * address.
 */
using System.Net.NetworkInformation;

namespace Parameters
{
    public class MyNetworkAdapter   
    {
        public string DefaultNameResourceId { get; set; }
        public int MediaSubType { get; set; }
        public string PnpInstanceID { get; set; }
        public PhysicalAddress PhysicalAddress { get; set; }
    }
}
