// Stand-in for SigUtil.TabletDisplays: the supported pen displays read from the maker's
// configuration. It holds nothing here; PenDisplay decides from the screens of the desktop.
namespace SigUtil
{
    public class TabletDisplays
    {
    }
}
