/*
 * Holds the stored settings of one animation: its media, timing, who may trigger it, alert
 * triggers, caption and its variants, plus small types used for choosing animations. Strings and
 * lists start empty rather than null, so callers can test with IsNullOrEmpty or add to a list at
 * once, unless deserialized data sets them to null.
 */
using System;
using System.Collections.Generic;
using GIFBotBlazor.Shared.Models.Base;
using GIFBotBlazor.Shared.Models.Visualization;
using static GIFBotBlazor.Shared.AnimationEnums;

namespace GIFBotBlazor.Shared.Models.Animation
{
   public class AnimationData : VisualBase
   {
      public Guid Id { get; set; }
      public string Label { get; set; } = string.Empty;
      public string Visual { get; set; } = string.Empty;
      public string Audio { get; set; } = string.Empty;
      public int Volume { get; set; } = 50;
      public int DurationMilliseconds { get; set; } = 5000;
      public int MainCooldownMinutes { get; set; }
      /// <summary>
      /// 0 means the audio starts with the visual; a positive value delays the audio by that many
      /// milliseconds.
      /// </summary>
      public int AudioTimingOffsetMilliseconds { get; set; }
      public AccessType Access { get; set; }
      public string RestrictedToUser { get; set; } = string.Empty;
      public bool RestrictedUserMustBeSub { get; set; }
      public string UserGroup { get; set; } = string.Empty;
      public bool IsBitAlert { get; set; }
      public int BitRequirement { get; set; }
      public BitBehavior BitBehavior { get; set; }
      public bool BitsMustBePairedWithCommand { get; set; }
      public bool IsFollowerAlert { get; set; }
      public bool IsHostAlert { get; set; }
      public string HostRestrictedToUsername { get; set; } = string.Empty;
      public bool IsTiltifyTrigger { get; set; }
      public double TiltifyDonationRequirement { get; set; }
      public string PrePlayText { get; set; } = string.Empty;
      public string PostPlayText { get; set; } = string.Empty;
      public bool PlayAllVariantsBeforeRepeat { get; set; }
      public List<AnimationVariantData> Variants { get; set; } = new List<AnimationVariantData>();
      public AnimationVariantData DefaultData { get; set; } = new AnimationVariantData();
      public CaptionData Caption { get; set; } = new CaptionData();
      public AnimationChatBot ChatBot { get; set; } = new AnimationChatBot();
      public bool Highlight { get; set; }
      public List<string> ChainedCommands { get; set; } = new List<string>();
   }

   public class AnimationVariantData
   {
      /// <summary>
      /// Guid.Empty until something assigns it. The tests expect the add form to give each new
      /// variant a fresh non-empty Id, and a grid edit to keep that Id.
      /// </summary>
      public Guid Id { get; set; }
      public string Visual { get; set; } = string.Empty;
      public string Audio { get; set; } = string.Empty;
      /// <summary>
      /// Same defaults as the animation's own fields, 50 and 5000. The variant form keeps Volume
      /// within 0–100, duration within 1000–600000 and offset within 0–600000, but the properties
      /// themselves accept any int.
      /// </summary>
      public int Volume { get; set; } = 50;
      public int DurationMilliseconds { get; set; } = 5000;
      public int AudioTimingOffsetMilliseconds { get; set; }
   }

   public class AnimationChatBot
   {
   }

   public class AnimationSelectorItem
   {
      public Guid Id { get; set; }
      public string DisplayName { get; set; } = string.Empty;
   }
}

namespace GIFBotBlazor.Shared.Models
{
   public class StreamElementsSoundEffect
   {
   }
}
