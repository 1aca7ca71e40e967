/*
 * Plain data holder with four settable strings describing one device.
 */
namespace Client.Utility
{
    public class Device
    {
        public string Name  { get; set; }
        public string Type  { get; set; }
        public string RefFolder  { get; set; }
        public string ID  { get; set; }
    }
}
