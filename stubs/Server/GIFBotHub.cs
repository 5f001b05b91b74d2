// Stand-in for the bot's own server: the hub methods the client calls.
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text.Json.Nodes;
using GIFBotBlazor.Shared.Models.Animation;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Logging;

namespace GIFBotBlazor.Server
{
   public class GIFBotHub : Hub
   {
      private readonly ServerState mState;
      private readonly ILogger<GIFBotHub> mLogger;

      public GIFBotHub(ServerState state, ILogger<GIFBotHub> logger)
      {
         mState = state;
         mLogger = logger;
      }

      /// <summary>
      /// False when a category of that name exists.
      /// </summary>
      public bool AddAnimationCategory(string name)
      {
         lock (mState)
         {
            return mState.Categories.TryAdd(name, new List<AnimationData>());
         }
      }

      public string GetBotSettings()
      {
         return mState.BotSettings?.ToJsonString();
      }

      public void UpdateBotSettings(string json, bool isSetup)
      {
         mState.BotSettings = JsonNode.Parse(json);
         mLogger.LogInformation("Bot settings updated (setup: {IsSetup}): {Json}", isSetup, json);
      }

      public Dictionary<string, List<AnimationData>> GetAnimationCategories()
      {
         return mState.Categories;
      }

      public List<string> GetUserGroupNames()
      {
         return mState.UserGroupNames;
      }

      /// <summary>
      /// Replaces the stored animation with the same Id; false when there is none.
      /// </summary>
      public bool UpdateAnimation(AnimationData data)
      {
         lock (mState)
         {
            foreach (List<AnimationData> animations in mState.Categories.Values)
            {
               int index = animations.FindIndex(a => a.Id == data.Id);
               if (index >= 0)
               {
                  animations[index] = data;
                  return true;
               }
            }
         }

         return false;
      }

      public async Task SendTestImage(AnimationVariantData data)
      {
         mLogger.LogInformation("Test play of variant {Id}: visual {Visual}, audio {Audio}, volume {Volume}, {Duration} ms, offset {Offset} ms",
            data.Id, data.Visual, data.Audio, data.Volume, data.DurationMilliseconds, data.AudioTimingOffsetMilliseconds);
         await Clients.All.SendAsync("TestImage", data);
      }

      public async Task SendGlobalTestData(bool highlight)
      {
         mLogger.LogInformation("Global test data: highlight {Highlight}", highlight);
         await Clients.All.SendAsync("GlobalTestData", highlight);
      }
   }
}
