namespace MIROLIX.ElteBex.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null) resourceMan = new System.Resources.ResourceManager(global::App.Printing.StringTable.GetString(26727), typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static System.Drawing.Bitmap autoscratch => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26804), resourceCulture);

        internal static System.Drawing.Bitmap download => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26827), resourceCulture);

        internal static System.Drawing.Bitmap filearchive => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26844), resourceCulture);

        internal static System.Drawing.Bitmap filearchive160x300 => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26867), resourceCulture);

        internal static System.Drawing.Bitmap filearchive48x48 => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26904), resourceCulture);

        internal static System.Drawing.Bitmap priteren_daily2 => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26937), resourceCulture);

        internal static System.Drawing.Icon PTDocument => (System.Drawing.Icon)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26970), resourceCulture);

        internal static System.Drawing.Bitmap racenotes => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26991), resourceCulture);

        internal static System.Drawing.Bitmap scratch => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(27010), resourceCulture);

        internal static System.Drawing.Bitmap selections => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(27025), resourceCulture);
    }
}
