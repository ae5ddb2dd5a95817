/*
 * Shape of a create response that may contain errors. Root holds data, an errors list and
 * extensions. Each Error has its own Extensions, which can nest a Data with a numeric status and
 * its name, so one Data type serves both the result body and the error details.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelreTia.Common.RemoteOrders.VismaNXT_AssociateCreate
{
    public class AssociateCreate
    {
        public int affectedRows { get; set; }
        /// <summary>
        /// Typed as object, so whatever JSON sits under items is kept as a raw Newtonsoft value
        /// rather than a typed list.
        /// </summary>
        public object items { get; set; }
    }

    public class Data
    {
        public int status { get; set; }
        public string status_name { get; set; }
        public UseCompany useCompany { get; set; }
    }

    public class Error
    {
        public string message { get; set; }
        public List<string> path { get; set; }
        public Extensions extensions { get; set; }
    }

    public class Extensions
    {
        public Data data { get; set; }
        [JsonProperty("vbnxt-trace-id")]
        public string vbnxttraceid { get; set; }
    }

    public class Root
    {
        public List<Error> errors { get; set; }
        public Data data { get; set; }
        public Extensions extensions { get; set; }
    }

    public class UseCompany
    {
        public AssociateCreate associate_create { get; set; }
    }
}
