/*
 * Attribute, allowed on any target, carrying one read-only string fixed at construction.
 */
using System;
using System.Linq;

namespace DriveTimeApi.Model
{
    [AttributeUsage(AttributeTargets.All)]
    public class ApiInputAttribute : Attribute
    {
        public ApiInputAttribute(string input)
        {
            this.Input = input;
        }

        public string Input { get; }
    }
}
