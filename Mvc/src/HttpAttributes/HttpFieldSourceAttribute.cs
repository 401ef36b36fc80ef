/*
 * Base for attributes that name the request key a parameter reads; each subclass picks the source.
 */
using System;

namespace Mvc.HttpAttributes
{
    public abstract class HttpFieldSourceAttribute : Attribute
    {
        public string FieldKey { get; set; }

        public HttpFieldSourceAttribute(string key)
        {
            FieldKey = key;
        }
    }
}
