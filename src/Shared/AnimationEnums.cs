namespace GIFBotBlazor.Shared
{
   public static class AnimationEnums
   {
      /// <summary>
      /// In the order of the access radio list, whose item values are these indices.
      /// </summary>
      public enum AccessType
      {
         Anyone,
         Follower,
         Subscriber,
         VIP,
         Moderator,
         UserGroup,
         SpecificViewer,
         BotOnly
      }

      /// <summary>
      /// MP4 and Video are one value: both ask whether the visual is a video.
      /// </summary>
      public enum FileType
      {
         Image,
         Video,
         MP4 = Video
      }

      public enum BitBehavior
      {
         ExactMatch,
         Minimum
      }

      public enum UpdateVisualType
      {
         Animation
      }
   }
}
