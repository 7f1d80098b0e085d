using System.Globalization;
using System.Reflection;

namespace ASCOM.RenlaBex.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(Resources.resourceMan, null))
                {
                    System.Resources.ResourceManager resourceMan = new System.Resources.ResourceManager("ASCOM.RenlaBex.Properties.Resources", typeof(ASCOM.RenlaBex.Properties.Resources).Assembly);
                    global::ASCOM.RenlaBex.Properties.Resources.resourceMan = resourceMan;
                }
                return Resources.resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return Resources.resourceCulture;
            }
            set
            {
                Resources.resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap ASCOM
        {
            get
            {
                object obj = Resources.ResourceManager.GetObject("ASCOM", Resources.resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;
    }
}
