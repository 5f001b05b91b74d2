/*
 * Finishes the Streamlabs sign-in on the page the sign-in redirects back to. It loads the bot
 * settings over the SignalR hub, trades the code query parameter for an access token, marks that
 * setup step done and sends the settings back. The hub connection lives as long as the page and is
 * disposed with it.
 */
using GIFBotBlazor.Client.Utility;
using GIFBotBlazor.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.AspNetCore.WebUtilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace GIFBotBlazor.Client.Pages.Setup
{
    [Route("/settings/streamlabsoauth")]
    public class StreamlabsOauth : ComponentBase, IAsyncDisposable
    {
        [Inject]
        private HttpClient Http { get; set; }
        [Inject]
        private ClientAppData ClientAppData { get; set; }
        [Inject]
        private NavigationManager NavigationManager { get; set; }

        private HubConnection mHubConnection;

        protected override async Task OnInitializedAsync()
        {
            // Uses long polling only, so the connection does not depend on WebSockets; automatic
            // reconnect retries after a drop.
            mHubConnection = new HubConnectionBuilder()
                .WithUrl(NavigationManager.ToAbsoluteUri("/gifbothub"), HttpTransportType.LongPolling)
                .WithAutomaticReconnect()
                .Build();

            await mHubConnection.StartAsync();

            BotSettings botSettings = null;
            string unparsedSettings = await mHubConnection.InvokeAsync<string>("GetBotSettings");

            if(!string.IsNullOrEmpty(unparsedSettings))
            {
                botSettings = JsonConvert.DeserializeObject<BotSettings>(unparsedSettings);
            }

            // An empty reply, or one that parses to null, sends the user to the error page and
            // writes nothing back.
            if(botSettings is null)
            {
                NavigationManager.NavigateTo("error");
                return;
            }

            Uri absoluteUri = NavigationManager.ToAbsoluteUri(NavigationManager.Uri);
            Dictionary<string, Microsoft.Extensions.Primitives.StringValues> queryStrings = QueryHelpers.ParseQuery(absoluteUri.Query);
            // Without a code, the settings go back to the hub unchanged.
            if(queryStrings.TryGetValue("code", out var paramCode))
            {
                string code = paramCode.ToString();

                string requestUri = $"{ClientAppData.StreamlabsApiRoot}/token?client_id=YOUR_CLIENT_ID&client_secret=YOUR_CLIENT_SECRET&code={code}&grant_type=authorization_code&redirect_uri=http://localhost:5000/settings/streamlabsoauth";
                var response = await Http.PostAsync(requestUri, null);
                // A non-success reply throws here, so the token is not stored and the settings are
                // not sent back.
                response.EnsureSuccessStatusCode();

                dynamic responseJson = JsonConvert.DeserializeObject(await response.Content.ReadAsStringAsync());
                botSettings.StreamlabsOauthToken = responseJson["access_token"];
                botSettings.CurrentSetupStep = SetupStep.StreamlabsFinished;

                Console.WriteLine("sl token received");
            }

            // Runs whether or not a token arrived; false is passed as the hub method's second
            // argument.
            await mHubConnection.InvokeAsync("UpdateBotSettings", JsonConvert.SerializeObject(botSettings), false);
        }


        public async ValueTask DisposeAsync()
        {
            await mHubConnection.DisposeAsync();
        }
    }
}
