/*
 * Code-behind for a page that adds an animation category. It opens a SignalR connection to the
 * app's hub at start-up over long polling, with automatic reconnect, and closes it on dispose.
 * Save sends the typed name to the hub's AddAnimationCategory method and goes back to the
 * animations editor when that returns true; otherwise it shows an error notification. Cancel goes
 * back without calling the hub.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.SignalR.Client;
using Radzen;
using System;
using System.Threading.Tasks;
using GIFBotBlazor.Client.Pages.Setup.Models;

namespace GIFBotBlazor.Client.Pages.Animation_Editor
{
    public partial class AddCategory : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Built and started in OnInitializedAsync and disposed in DisposeAsync, so HandleSave
        /// relies on start-up having run first.
        /// </summary>
        private HubConnection mHubConnection;

        [Inject] private NotificationService NotificationService { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }
        
        //setup model to hold our texbox datasource
        private TwitchNameModel Model { get; set;  } = new TwitchNameModel();

        protected override async Task OnInitializedAsync()
        {
            // ToAbsoluteUri resolves the relative hub path against the app's base address.
            mHubConnection = new HubConnectionBuilder()
                .WithUrl(NavigationManager.ToAbsoluteUri("/gifbothub"),
                    Microsoft.AspNetCore.Http.Connections.HttpTransportType.LongPolling)
                .WithAutomaticReconnect()
                .Build();
            
            await mHubConnection.StartAsync();
        }
        
        public async ValueTask DisposeAsync()
        {
            await mHubConnection.DisposeAsync();
        }
        
        private void OnCancel()
        {
            NavigationManager.NavigateTo("/animationseditor/", forceLoad: false);
        }

        /// <summary>
        /// The page reports a false result from the hub as a name that already exists.
        /// </summary>
        private async Task HandleSave()
        {
            // A name of only spaces gets the no-name warning too.
            if (!string.IsNullOrWhiteSpace(Model.Name))
            {
                //now save the new category
                if (await mHubConnection.InvokeAsync<bool>("AddAnimationCategory", Model.Name))
                {
                    NavigationManager.NavigateTo("/animationseditor/", forceLoad: false);
                }
                else
                {
                    NotificationService.Notify(new NotificationMessage()
                    {
                        Severity = NotificationSeverity.Error, Summary = "Error", Detail = "That category already exists!", Duration = 5000
                    });

                    // Re-renders after the notice, run through InvokeAsync on the component's
                    // dispatcher.
                    await InvokeAsync(() => { StateHasChanged(); });
                }
            }
            else
            {
                NotificationService.Notify(new NotificationMessage()
                {
                    Severity = NotificationSeverity.Error, Summary = "Error", Detail = "The category has no name!", Duration = 5000
                });

                await InvokeAsync(() => { StateHasChanged(); });
            }
        }
    }
}
