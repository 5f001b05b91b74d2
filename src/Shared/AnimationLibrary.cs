using System;
using System.IO;
using System.Linq;

namespace GIFBotBlazor.Shared
{
   public static class AnimationLibrary
   {
      private static readonly string[] VideoExtensions = new string[] { ".mp4", ".webm", ".mov" };

      /// <summary>
      /// A file with a video extension is a video; anything else, null or empty included, is an
      /// image.
      /// </summary>
      public static AnimationEnums.FileType GetFileTypeOfAnimation(string file)
      {
         if (!string.IsNullOrEmpty(file) && VideoExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
         {
            return AnimationEnums.FileType.Video;
         }

         return AnimationEnums.FileType.Image;
      }
   }
}
