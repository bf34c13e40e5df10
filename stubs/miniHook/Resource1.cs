// Stand-in for miniHook's resource assembly (its embedded Python 3.0 runtime is not to be had): it holds the
// Resource1 type through which the main editor's -install and -uninstall switches find this assembly.
namespace miniHook.Resources
{
    public class Resource1
    {
    }
}
