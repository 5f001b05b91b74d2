using GIFBotBlazor.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;
using Radzen;
using System.Net.Http;

namespace GIFBotBlazor.Client.Components
{
    public partial class AnimationComponent : ComponentBase
    {
    }
}
