// Stand-in for SigUtil.ReadConfig of the pen display utility library: the real one decodes the
// maker's encrypted pDocSDKConfig.enc into the list of supported pen displays. That file and
// its key are the maker's hidden configuration, so nothing is decoded here.
namespace SigUtil
{
    public class ReadConfig
    {
        public TabletDisplays TabletDisplays { get; private set; }

        public void ReadConfigInfo(string configPath, string key)
        {
            TabletDisplays = new TabletDisplays();
        }
    }
}
