using System;
using System.Collections.Generic;

namespace SecondOpinion.ZoomCallout
{
    /// <summary>
    /// One number or address a Zoom meeting can call out to.
    /// </summary>
    public class CalloutInfo
    {
        public string Name { get; set; }
        public string Endpoint { get; set; }
    }

    /// <summary>
    /// Builds a callout list (the classes in ZoomCallout.Generators).
    /// </summary>
    public interface ICalloutListGenerator
    {
        List<CalloutInfo> GenerateCalloutList();
    }

    /// <summary>
    /// The callout list of the generator named by the ZoomCalloutListGenerator setting.
    /// </summary>
    public static class CalloutListFactoryController
    {
        /// <summary>
        /// Null when no generator is set or no generator has that name.
        /// </summary>
        public static List<CalloutInfo> GetCalloutList()
        {
            string name = SecondOpinionBus.Instance.GetZoomCalloutListGenerator();
            if (string.IsNullOrEmpty(name))
                return null;
            Type type = typeof(CalloutListFactoryController).Assembly.GetType(typeof(CalloutListFactoryController).Namespace + ".Generators." + name);
            if (type == null || !typeof(ICalloutListGenerator).IsAssignableFrom(type))
                return null;
            return ((ICalloutListGenerator)Activator.CreateInstance(type)).GenerateCalloutList();
        }
    }
}
