// Stand-in for a dongle driver plug-in (TELRAVIK.Hardware.Softdog.<name>.dll): this machine has no
// dongle, so the finder always finds none, whatever the password; the licence check stays in force.
namespace TELRAVIK.Hardware.Softdog.Standin
{
    public class StandinSoftdogFinder : ISoftdogFinder
    {
        public ISoftdog[] FindSoftdogs(string readPassword)
        {
            return new ISoftdog[0];
        }
    }
}
