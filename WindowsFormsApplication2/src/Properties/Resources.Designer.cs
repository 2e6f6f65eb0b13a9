namespace WindowsFormsApplication2.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager manager = new global::System.Resources.ResourceManager("WindowsFormsApplication2.Properties.Resources", typeof(global::WindowsFormsApplication2.Properties.Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static global::System.Drawing.Icon Obviren_icon
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Obviren_icon", resourceCulture);
                return (global::System.Drawing.Icon) obj2;
            }
        }

        public static global::System.Drawing.Bitmap Obviren_logo_361x58
        {
            get
            {
                object obj2 = ResourceManager.GetObject("Obviren-logo-361x58", resourceCulture);
                return (global::System.Drawing.Bitmap) obj2;
            }
        }

        public static global::System.Drawing.Bitmap EN_LOGIN
        {
            get
            {
                object obj2 = ResourceManager.GetObject("EN-LOGIN", resourceCulture);
                return (global::System.Drawing.Bitmap) obj2;
            }
        }

        public static global::System.Drawing.Bitmap IMG_2430
        {
            get
            {
                object obj2 = ResourceManager.GetObject("IMG_2430", resourceCulture);
                return (global::System.Drawing.Bitmap) obj2;
            }
        }

        public static global::System.Drawing.Bitmap normal
        {
            get
            {
                object obj2 = ResourceManager.GetObject("normal", resourceCulture);
                return (global::System.Drawing.Bitmap) obj2;
            }
        }

        public static global::System.Drawing.Bitmap VALTATO_LOGO
        {
            get
            {
                object obj2 = ResourceManager.GetObject("VALTATO-LOGO", resourceCulture);
                return (global::System.Drawing.Bitmap) obj2;
            }
        }

        public static global::System.Drawing.Bitmap unreachable
        {
            get
            {
                object obj2 = ResourceManager.GetObject("unreachable", resourceCulture);
                return (global::System.Drawing.Bitmap) obj2;
            }
        }

        public static global::System.Drawing.Bitmap verload
        {
            get
            {
                object obj2 = ResourceManager.GetObject("verload", resourceCulture);
                return (global::System.Drawing.Bitmap) obj2;
            }
        }

        public static global::System.Drawing.Bitmap warning
        {
            get
            {
                object obj2 = ResourceManager.GetObject("warning", resourceCulture);
                return (global::System.Drawing.Bitmap) obj2;
            }
        }
    }

}
