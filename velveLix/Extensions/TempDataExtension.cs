/*
 * Stores objects in TempData as JSON strings and reads them back, so any class can pass through
 * it. Put writes with a resolver that drops exception-typed properties, while Get reads with
 * default settings.
 */
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Reflection;

namespace velveLix.Extensions
{
    public static class TempDataExtension
    {
        /// <summary>
        /// Exceptions are left out: they are not needed by the view and would not fit in the cookie.
        /// </summary>
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { ContractResolver = new WithoutExceptionsResolver() };

        public static void Put<T>(this ITempDataDictionary tempData, string key, T value) where T : class
        {
            tempData[key] = JsonConvert.SerializeObject(value, Settings);
        }

        public static T Get<T>(this ITempDataDictionary tempData, string key) where T : class
        {
            // Returns null when the key is absent or holds anything other than a string.
            return tempData.TryGetValue(key, out object value) && value is string json ? JsonConvert.DeserializeObject<T>(json) : null;
        }

        private class WithoutExceptionsResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                // The test is on the declared property type, so an exception held in an
                // object-typed property is still written.
                property.ShouldSerialize = _ => !typeof(Exception).IsAssignableFrom(property.PropertyType);
                return property;
            }
        }
    }
}
