namespace Assets
{
    /// <summary>
    /// 画像リソースへのアクセスクラス
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class ImageResources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal ImageResources()
        {
        }

        /// <summary>
        /// リソースマネージャ
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceStore
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Assets.ImageResources", typeof(ImageResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// ロゴ画像
        /// </summary>
        internal static System.Drawing.Bitmap Logo
        {
            get
            {
                object obj = ResourceStore.GetObject("YsTxDiff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
