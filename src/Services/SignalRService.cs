using System.Threading.Tasks;
using GIFBotBlazor.Shared.Models.Animation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;

namespace GIFBotBlazor.Client.Services
{
   /// <summary>
   /// Keeps the client's hub connection to /gifbothub, started when it is first needed, so a
   /// component that holds this service renders without a server.
   /// </summary>
   public class SignalRService
   {
      private readonly NavigationManager mNavigationManager;
      private HubConnection mHubConnection;
      private Task mStartTask;

      public SignalRService(NavigationManager navigationManager)
      {
         mNavigationManager = navigationManager;
      }

      public async Task<HubConnection> GetConnectionAsync()
      {
         if (mHubConnection is null)
         {
            mHubConnection = new HubConnectionBuilder()
               .WithUrl(mNavigationManager.ToAbsoluteUri("/gifbothub"), HttpTransportType.LongPolling)
               .WithAutomaticReconnect()
               .Build();
         }

         // A failed start is tried again on the next call.
         if (mStartTask is null || mStartTask.IsFaulted)
         {
            mStartTask = mHubConnection.StartAsync();
         }

         await mStartTask;
         return mHubConnection;
      }

      public async Task SendTestImage(AnimationVariantData data)
      {
         HubConnection connection = await GetConnectionAsync();
         await connection.InvokeAsync("SendTestImage", data);
      }
   }
}
