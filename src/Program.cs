/*
 * Starts the WebAssembly client: it mounts App on the #app element and registers the HTTP client,
 * Radzen services, app data and two scoped services before running.
 */
using System;
using System.Net.Http;
using GIFBotBlazor.Client;
using GIFBotBlazor.Client.Services;
using GIFBotBlazor.Client.Utility;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Radzen;

WebAssemblyHostBuilder builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");

builder.Services.AddScoped(sp => new HttpClient { BaseAddress = new Uri(builder.HostEnvironment.BaseAddress) });
builder.Services.AddRadzenComponents();
// If the StreamlabsApiRoot setting is missing, this stores null, and the token URL then starts
// with /token on the app's own host.
builder.Services.AddSingleton(new ClientAppData { StreamlabsApiRoot = builder.Configuration["StreamlabsApiRoot"] });
builder.Services.AddScoped<SignalRService>();
builder.Services.AddScoped<GlobalService>();

await builder.Build().RunAsync();
