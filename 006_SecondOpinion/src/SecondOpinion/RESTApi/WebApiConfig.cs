using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;

namespace SecondOpinion
{
    /// <summary>
    /// The REST API's routes: api/{version}/{controller}/{id} for the controllers of a version
    /// namespace (…Controllers.v6 and so on) and api/{controller}/{id} for the others (the
    /// unversioned ones and the form plug-ins' controllers). The site's start calls Register.
    /// </summary>
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.Routes.MapHttpRoute("VersionedApi", "api/{version}/{controller}/{id}",
                new { id = RouteParameter.Optional }, new { version = @"^v\d+$" });
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}", new { id = RouteParameter.Optional });
            config.Services.Replace(typeof(IHttpControllerSelector), new RESTApi.VersionControllerSelector(config));
        }
    }
}

namespace SecondOpinion.RESTApi
{
    /// <summary>
    /// Picks the controller by the version route value and the version its namespace ends in, since
    /// the versions reuse controller names (Auth, Patients, Sites).
    /// </summary>
    public class VersionControllerSelector : IHttpControllerSelector
    {
        private readonly Lazy<Dictionary<string, HttpControllerDescriptor>> _controllers;

        public VersionControllerSelector(HttpConfiguration config)
        {
            _controllers = new Lazy<Dictionary<string, HttpControllerDescriptor>>(() =>
                config.Services.GetHttpControllerTypeResolver().GetControllerTypes(config.Services.GetAssembliesResolver())
                    .ToDictionary(t => Key(VersionOf(t), t.Name.Substring(0, t.Name.Length - DefaultHttpControllerSelector.ControllerSuffix.Length)),
                        t => new HttpControllerDescriptor(config, t.Name.Substring(0, t.Name.Length - DefaultHttpControllerSelector.ControllerSuffix.Length), t),
                        StringComparer.OrdinalIgnoreCase));
        }

        private static string VersionOf(Type controllerType)
        {
            string last = controllerType.Namespace == null ? "" : controllerType.Namespace.Split('.').Last();
            return Regex.IsMatch(last, @"^v\d+$") ? last : "";
        }

        private static string Key(string version, string controller)
        {
            return version + "/" + controller;
        }

        public HttpControllerDescriptor SelectController(HttpRequestMessage request)
        {
            var values = request.GetRouteData().Values;
            object version, controller;
            values.TryGetValue("version", out version);
            values.TryGetValue("controller", out controller);
            HttpControllerDescriptor descriptor;
            if (controller != null && _controllers.Value.TryGetValue(Key((string)version ?? "", (string)controller), out descriptor))
                return descriptor;
            throw new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.NotFound, "No controller for " + request.RequestUri.AbsolutePath));
        }

        public IDictionary<string, HttpControllerDescriptor> GetControllerMapping()
        {
            return _controllers.Value;
        }
    }
}
