/*
 * DescriptionAttribute whose Description and ToolTip are looked up by resource key on each read
 * instead of being stored as text. The constructor stores the keys and picks the ResourceManager.
 * Each getter returns null for a null key; otherwise it returns what GetString gives for the
 * current UI culture.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Text;

namespace DriveTimeApi.Model
{
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _resourceKeyDescription;
        private readonly string _resourceKeyToolTip;
        private readonly ResourceManager _resourceManager;

        public LocalizedDescriptionAttribute(string resourceKeyDesc, string resourceKeyToolTip = null, Type resourceType = null)
        {
            _resourceKeyDescription = resourceKeyDesc;
            _resourceKeyToolTip = resourceKeyToolTip;

            // The project resources are the fallback. A resourceType without a static (public or
            // internal) ResourceManager property returning a ResourceManager is ignored without
            // error.
            _resourceManager = Properties.Resources.ResourceManager;
            if (resourceType != null)
            {
                // Only a static property is searched, which is why GetValue gets a null target; an
                // instance property of that name leaves the fallback in place.
                var property = resourceType.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (property != null)
                {
                    var resourceManager = property.GetValue(null, null) as ResourceManager;
                    if (resourceManager != null)
                        _resourceManager = resourceManager;
                }
            }
        }

        /// <summary>
        /// The lookup runs on every read, so a culture change between reads changes the text
        /// returned.
        /// </summary>
        public override string Description
        {
            get
            {
                string displayName = null;

                if (_resourceKeyDescription != null)
                    displayName = _resourceManager.GetString(_resourceKeyDescription);

                return displayName;
            }
        }

        /// <summary>
        /// A key absent from the resources also yields null, because GetString returns null for
        /// unknown names.
        /// </summary>
        public string ToolTip
        {
            get
            {
                string toolTip = null;

                if (_resourceKeyToolTip != null)
                    toolTip = _resourceManager.GetString(_resourceKeyToolTip);

                return toolTip;
            }
        }
    }
}
