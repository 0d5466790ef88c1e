namespace iScribe.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("iScribe.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap expand
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("expand")));
            }
        }

        internal static global::System.Drawing.Bitmap collapse
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("collapse")));
            }
        }
    }
}
