using Microsoft.VisualBasic.Devices;

// What the program hands out to its parts: the computer (name, file copies) and its forms.
public static class AppHost
{
    public static readonly Computer FileOps = new Computer();

    public static readonly FormSet Forms = new FormSet();

    public sealed class FormSet
    {
        private MainForm mainForm;
        private PreviewForm previewForm;

        public MainForm GetMainForm()
        {
            if (mainForm == null || mainForm.IsDisposed)
            {
                mainForm = new MainForm();
            }
            return mainForm;
        }

        public PreviewForm qy()
        {
            if (previewForm == null || previewForm.IsDisposed)
            {
                previewForm = new PreviewForm();
            }
            return previewForm;
        }
    }
}
