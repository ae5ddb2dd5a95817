/*
 * Enums used for waste declarations: types of packaging, physical state of the material, ADR
 * classes and the statuses a declaration can have. None of them set explicit values, so each name
 * maps to its position from zero, and inserting or reordering members changes the integer behind
 * every later name.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    #region ControlActivation Enums	

    public enum TypeOfPackages
    {
        SmallPackages,
        Barrel,
        BarrellWithSmallPackages,
        Tank,
        IBC,
        IBCWithSmallPackages,
        Container,
        ContainerWithSmallPackages,
        Bigbag,
        BigbagWithSmallPackages,
        Pallet,
        PalletWithSmallPackages,
        GasTank,
        BulkCar,
        BulkBoatShip,
        OtherTypesOfPackaging
    }

    public enum PhysicalProperties
    {
        Solid, //Trdno
        Sludge, //Mulj
        Liquid, //Tekoce
        PowderDust, //Prašno
        Viscous, //Viskozno
        Gas //Plin
    }

    public enum ADRClasses
    {
        /// <summary>
        /// By position these run from 0 for ADR2 to 11 for ADRM, so ADR61 is 7.
        /// </summary>
        ADR2,
        ADR3,
        ADR41,
        ADR42,
        ADR43,
        ADR51,
        ADR52,
        ADR61,
        ADR7,
        ADR8,
        ADR9,
        ADRM
    }

    #endregion

    #region ControlActivation Enums	

    public enum DeclarationStatuses
    {
        /// <summary>
        /// Started is 0 and Deleted is 8.
        /// </summary>
        Started,
        Sent,
        WasteReceived,
        Rejected,
        WasteControlled,
        WasteControlledCorrected,
        NewControll,
        Finished,
        Deleted
    }

    #endregion
}
