using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects {
    /// <summary>
    /// A row of DepartmentVehicleRestrictions (DepartmentId, VehicleId): the vehicle is not allowed in
    /// the department. Vehicle reads these rows through SQL; the object is made by the collection
    /// factory.
    /// </summary>
    public class DepartmentVehicleRestriction: PersistentObject {
        private const string m_TableName = "DepartmentVehicleRestrictions";

        public DepartmentVehicleRestriction() : base(m_TableName) {

        }
    }
}
