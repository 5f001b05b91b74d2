/*
 * Describes a caption's text and look: size, a white fill with a black stroke by default, weight,
 * font, and whether it sits above or below.
 */
using GIFBotBlazor.Shared.Enums;

namespace GIFBotBlazor.Shared.Models.Visualization
{
   public class CaptionData
   {
      public string Text { get; set; } = string.Empty;
      public int FontSize { get; set; } = 48;
      public string FontColor { get; set; } = "#FFFFFF";
      public string FontStrokeColor { get; set; } = "#000000";
      public int StrokeThickness { get; set; } = 1;
      public bool IsBold { get; set; }
      public FontFamily FontFamily { get; set; }
      public CaptionLocation Location { get; set; }
   }

   /// <summary>
   /// In the order of the caption font list: the index is the value.
   /// </summary>
   public enum FontFamily
   {
      /// <summary>
      /// Adding a font anywhere but the end shifts every later value. The tests expect 24 to be
      /// VT323, the last one.
      /// </summary>
      Arial, ComicSansMS, Impact, MonoSpace, Aldrich, Anton, Barrio, Creepster, Eater, Galada, Ranchers, Lobster, Righteous,
      BenchNine, Oswald, Ultra, Frijole, Viga, Quantico, Bungee, Molle, Sriracha, Arsenal, Gaegu, VT323
   }
}

namespace GIFBotBlazor.Shared.Enums
{
   public enum CaptionLocation
   {
      Above,
      Below
   }
}
