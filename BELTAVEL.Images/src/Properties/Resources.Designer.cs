namespace BELTAVEL.Images.Properties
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
          resourceMan = new global::System.Resources.ResourceManager("BELTAVEL.Images.Properties.Resources", typeof(Resources).Assembly);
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

    public static global::System.Drawing.Bitmap _40_degrees
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("40_degrees", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap _65_degrees
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("65_degrees", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap about0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("about0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap adcp0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("adcp0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap break0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("break0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap calendar0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("calendar0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap clock0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("clock0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap close0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("close0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap compass0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("compass0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap doc0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("doc0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap down
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("down", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap down0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("down0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap down_v
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("down_v", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap ethernet0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ethernet0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap features0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("features0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap help0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("help0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap new0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("new0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap next0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("next0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap open0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("open0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap python0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("python0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap reload0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("reload0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap restore0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("restore0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap save0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("save0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap serial0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("serial0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap settings0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("settings0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap tools0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("tools0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap up
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("up", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap up0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("up0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap up1
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("up1", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap video_play
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("video_play", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap view0
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("view0", resourceCulture))); }
    }

    public static global::System.Drawing.Bitmap zenritro_marine
    {
      get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("zenritro_marine", resourceCulture))); }
    }
  }
}
