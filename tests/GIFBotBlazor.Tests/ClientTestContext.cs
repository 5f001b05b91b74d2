/*
 * Sets up the host each client test renders in. The constructor registers the client's services
 * and an HttpClient whose handler records every request URI before sending it on. StartServerAsync
 * builds and starts the real server app on an OS-chosen local port, then registers navigation and
 * app data that point at it. It has to run before the first render that needs NavigationManager or
 * ClientAppData, because those services exist only after it. Disposal shuts the renderer down
 * first and then the server, and tests in the assembly run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Bunit;
using GIFBotBlazor.Client.Services;
using GIFBotBlazor.Client.Utility;
using GIFBotBlazor.Server;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Radzen;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GIFBotBlazor.Tests
{
   /// <summary>
   /// A bUnit context with the client's services, and on request the server stand-in on a free
   /// local port that the client's hub connections and token request reach. The addresses that the
   /// client's HttpClient asks are kept in Requests.
   /// </summary>
   public class ClientTestContext : BunitContext
   {
      public ClientTestContext()
      {
         // Loose mode makes JS calls that were never set up return default values instead of
         // throwing, so components that call browser scripts still render.
         JSInterop.Mode = JSRuntimeMode.Loose;
         Services.AddRadzenComponents();
         // The property initializer for Requests runs before this constructor body, so the handler
         // gets the live list, and everything the client sends shows up in it.
         Services.AddSingleton(new HttpClient(new RecordingHandler(Requests)));
         Services.AddScoped<SignalRService>();
         Services.AddScoped<GlobalService>();
      }

      public List<Uri> Requests { get; } = new List<Uri>();

      public WebApplication Server { get; private set; }

      /// <summary>
      /// Only usable after StartServerAsync; before that Server is null and reading State throws.
      /// </summary>
      public ServerState State => Server.Services.GetRequiredService<ServerState>();

      public TestNavigationManager Navigation { get; private set; }

      public async Task StartServerAsync()
      {
         // Each start gets its own fresh temporary media folder, so tests never share media files.
         string media = Directory.CreateTempSubdirectory().FullName;
         // Port 0 lets the OS choose a free port; the real address is read back from Server.Urls
         // only after StartAsync.
         Server = ServerApp.Build(new[] { "--urls", "http://127.0.0.1:0", "--MediaFolder", media, "--Logging:LogLevel:Default", "Warning" });
         await Server.StartAsync();
         string root = Server.Urls.First();
         Navigation = new TestNavigationManager(root + "/");
         // bUnit does not accept new services once the first component has rendered, so these
         // registrations come before any Render call that needs them.
         Services.AddSingleton<NavigationManager>(Navigation);
         Services.AddSingleton(new ClientAppData { StreamlabsApiRoot = root + "/streamlabs" });
      }

      protected override void Dispose(bool disposing)
      {
         base.Dispose(disposing);
         // Dispose cannot await, so it blocks until the server has stopped.
         Server?.DisposeAsync().AsTask().Wait();
      }
   }

   public class RecordingHandler : DelegatingHandler
   {
      private readonly List<Uri> mRequests;

      public RecordingHandler(List<Uri> requests) : base(new HttpClientHandler())
      {
         mRequests = requests;
      }

      protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
      {
         // Requests can be sent from more than one thread, so additions to the shared list are
         // serialized.
         lock (mRequests)
         {
            mRequests.Add(request.RequestUri);
         }
         return base.SendAsync(request, cancellationToken);
      }
   }

   public class TestNavigationManager : NavigationManager
   {
      public TestNavigationManager(string baseUri)
      {
         // Both the base and the current URI start at the server root.
         Initialize(baseUri, baseUri);
      }

      protected override void NavigateToCore(string uri, NavigationOptions options)
      {
         // A relative target such as "animationseditor/addcategory" resolves against the base, and
         // raising LocationChanged lets routers and pages react as they would in a browser.
         Uri = ToAbsoluteUri(uri).ToString();
         NotifyLocationChanged(false);
      }
   }
}
