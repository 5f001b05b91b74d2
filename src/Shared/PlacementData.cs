namespace Shared
{
   /// <summary>
   /// Where a visual sits on the canvas, in real (unscaled) pixels.
   /// </summary>
   public class PlacementData
   {
      public int Width { get; set; } = 150;

      public int Height { get; set; } = 75;

      public int Top { get; set; }

      public int Left { get; set; }

      public bool IsOutOfBounds { get; set; }
   }
}

namespace GIFBotBlazor.Shared.Models.Base
{
   public class VisualBase
   {
      public global::Shared.PlacementData Placement { get; set; } = new global::Shared.PlacementData();
   }
}
