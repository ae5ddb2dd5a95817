/*
 * Plain data shapes for a remote orders interface: a login request and its token reply, a plan
 * with its materials, and requests carrying an amount and time for a plan or a deletion. The
 * classes hold only auto-properties with no logic or validation, so unset reference properties
 * stay null and unset numbers stay zero.
 */
using System;
using System.Collections.Generic;

namespace TelreTia.Common.RemoteOrders
{
    public class IFLoginRequest
    {
        public string username { get; set; }
        public string password { get; set; }
        public string clientToken { get; set; }
    }

    /// <summary>
    /// The authentication reply: a positive id marks a signed-in user, and jwtToken is sent with later requests.
    /// </summary>
    public class IFLogin
    {
        public int id { get; set; }
        public string jwtToken { get; set; }
    }

    #region Plan

    public class IFMaterial
    {
        public int materialTypeId { get; set; }
        public string name { get; set; }
        public string recipeNumber { get; set; }
    }

    public class IFPlan
    {
        public string referenceId { get; set; }
        public int companyId { get; set; }
        public string name { get; set; }
        public string customerName { get; set; }
        /// <summary>
        /// Nullable, so a plan can carry customerName text with no customer id.
        /// </summary>
        public int? customerId { get; set; }
        public string projectNumber { get; set; }
        public string projectName { get; set; }
        public string address { get; set; }
        public string licenseNumber { get; set; }
        /// <summary>
        /// Typed as object, so any value shape is accepted here.
        /// </summary>
        public object rfId { get; set; }
        /// <summary>
        /// No list is created by default, so this is null until assigned.
        /// </summary>
        public List<IFMaterial> materials { get; set; }
    }

    public class IFPlanRequest
    {
        public string referenceId { get; set; }
        public decimal amount { get; set; }
        public DateTime dateTime { get; set; }
        public string recipeNumber { get; set; }
        public bool returned { get; set; }

    }

    /// <summary>
    /// Unlike IFPlanRequest, this carries no referenceId or recipeNumber.
    /// </summary>
    public class IFPlanDeleteRequest
    {
        public decimal amount { get; set; }
        public DateTime dateTime { get; set; }
    }
    #endregion
}
