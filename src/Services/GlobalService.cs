using System.Threading.Tasks;
using GIFBotBlazor.Shared.Models.Animation;
using Microsoft.AspNetCore.SignalR.Client;

namespace GIFBotBlazor.Client.Services
{
   /// <summary>
   /// Holds the animation data loaded over SignalR for the editor, and sends an animation's
   /// global test data.
   /// </summary>
   public class GlobalService
   {
      private readonly SignalRService mSignalR;

      public GlobalService(SignalRService signalR)
      {
         mSignalR = signalR;
      }

      public AnimationData SignalRLoadedAnimationData { get; private set; } = new AnimationData();

      public void SetSignalRLoadedAnimationData(AnimationData data)
      {
         SignalRLoadedAnimationData = data;
      }

      public async Task SendGlobalTestData(bool highlight)
      {
         HubConnection connection = await mSignalR.GetConnectionAsync();
         await connection.InvokeAsync("SendGlobalTestData", highlight);
      }
   }
}
