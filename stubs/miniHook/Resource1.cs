// Stand-in for miniHook's resource assembly (its embedded Python 3.0 runtime is not to be had): it names the one
// resource the editor refers to, so that the main editor's -install and -uninstall switches find this assembly.
namespace miniHook.Resources
{
    public enum Resource1
    {
        Python30
    }
}
