namespace FMRTE_GUI.windows
{
    using FMRTE_GUI.Core.Exporters;

    /// <summary>
    /// Runs an operation with or without a progress window (wndProgressBar, wndProgressBarEmpty).
    /// </summary>
    internal interface wndProgressBarInterface
    {
        void setTitle(string str);

        void setShowDialog();

        void setIProgressOperation(IProgressOperation operation);
    }
}
