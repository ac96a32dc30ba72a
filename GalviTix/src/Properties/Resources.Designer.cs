namespace GalviTix.Properties
{
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
          resourceMan = new global::System.Resources.ResourceManager("GalviTix.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture
    {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    public static global::System.Drawing.Icon Connected
    {
      get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Connected", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap dashboard0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("dashboard0", resourceCulture))); }
    }

    public static global::System.Drawing.Icon Disconnected
    {
      get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Disconnected", resourceCulture))); }
    }

    public static global::System.Drawing.Icon serial
    {
      get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("serial", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap Ship_VmDas_white
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Ship_VmDas_white", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap Terminal_white
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Terminal_white", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap terminal0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("terminal0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap terminal1
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("terminal1", resourceCulture))); }
    }

    public static global::System.Drawing.Icon BELTAVELIcon
    {
      get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("BELTAVELIcon", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap white_waves
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("white_waves", resourceCulture))); }
    }
  }
}
