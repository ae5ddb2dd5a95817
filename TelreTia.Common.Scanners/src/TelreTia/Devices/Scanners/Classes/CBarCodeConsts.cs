/*
 * Defines integer codes for the barcode parser as constants in one internal class that has no
 * behaviour of its own. The field codes run from 0 to 50 without a break, a second group runs from
 * 100 to 113, and two result codes follow. Values repeat across these groups, so a caller must
 * know which group a number comes from.
 */
namespace TelreTia.Devices.Scanners.Classes
{
	/// <summary>
	/// barcode parser const declaration
	/// </summary>
	internal class CBarCodeConsts
	{
		/// <summary>
		/// From here to 50 the values rise by one with no gap and no repeat, so the next code added
		/// to this run would take 51.
		/// </summary>
		public const int BCF_NAME							= 0;
		public const int BCF_ADDRESS						= 1;
		public const int BCF_CITY							= 2;
		public const int BCF_JURISTRICTION_CODE				= 3;
		public const int BCF_POASTAL_CODE					= 4;
		public const int BCF_LICENSE_MAIN					= 5;
		public const int BCF_CLASS							= 6;
		public const int BCF_RESTRICTION					= 7;			
		public const int BCF_ENDORSEMENT					= 8;
		public const int BCF_EXPIRES						= 9;
		public const int BCF_DOB							= 10;
		public const int BCF_SEX							= 11;
		public const int BCF_ISSUE							= 12;
		public const int BCF_HEIGHT							= 13;
		public const int BCF_WEIGHT							= 14;
		public const int BCF_EYES							= 15;
		public const int BCF_HAIR							= 16;
		public const int BCF_SSNUMBER						= 17;
		public const int BCF_PERMIT_CLASS					= 18;
		public const int BCF_PERMIT_EXP						= 19;
		public const int BCF_PERMIT_ID						= 20;			
		public const int BCF_PERMIT_ISSUE					= 21;			
		public const int BCF_PERMIT_REST					= 22;
		public const int BCF_PERMIT_ENDORSEMENT				= 23;
		public const int BCF_DRIVER_LAST_NAME				= 24;
		public const int BCF_DRIVER_FIRST_NAME				= 25;
		public const int BCF_DRIVER_MIDDLE_NAME				= 26;
		public const int BCF_DRIVER_NAME_SUFFIX				= 27;
		public const int BCF_DRIVER_NAME_PREFIX				= 28;
		public const int BCF_MAIL_STREET_ADDRESS2			= 29;
		public const int BCF_RES_STREET_ADDRESS1			= 30;
		public const int BCF_RES_STREET_ADDRESS2			= 31;
		public const int BCF_RES_CITY						= 32;
		public const int BCF_RES_JURISTRICTION				= 33;
		public const int BCF_RES_POSTAL_CODE				= 34;
		public const int BCF_HEIGHT_CM						= 35;
		public const int BCF_WEIGHT_KG						= 36;
		public const int BCF_ISSUE_TIMESTAMP				= 37;
		public const int BCF_NUM_OF_DUPLICATES				= 38;

		public const int BCF_MEDICAL_IND					= 39;
		public const int BCF_ORGAN_DONOR					= 40;
		public const int BCF_NON_RESIDENT					= 41;
		
		//Aka-alias
		public const int BCF_UNIWUE_CUSTOMER_ID				= 42;
		/// <summary>
		/// The alias codes carry the same run on from 42 to 50, with no gap after BCF_NON_RESIDENT.
		/// </summary>
		public const int BCF_AKA_DOB						= 43;
		public const int BCF_AKA_SSN						= 44;
		public const int BCF_AKA_NAME						= 45;
		public const int BCF_AKA_LAST_NAME					= 46;
		public const int BCF_AKA_FIRST_NAME					= 47;
		public const int BCF_AKA_MIDDLE_NAME				= 48;
		public const int BCF_AKA_SUFFIX						= 49;
		public const int BCF_AKA_PREFIX						= 50;

		/// <summary>
		/// This group starts at 100 and leaves 51 to 99 unused, so none of its values collide with
		/// the 0 to 50 run.
		/// </summary>
		public const int BCF_EMUL_FULL_NAME					= 100;
		public const int BCF_EMUL_FIRST_NAME				= 101;
		public const int BCF_EMUL_MIDDLE_NAME				= 102;
		public const int BCF_EMUL_LAST_NAME					= 103;
		public const int BCF_EMUL_NAME_SUFFIX				= 104;
		public const int BCF_EMUL_DOB						= 105;
		public const int BCF_EMUL_ISSUE						= 106;
		public const int BCF_EMUL_EXP						= 107;
		public const int BCF_EMUL_ADDRESS					= 108;
		public const int BCF_EMUL_CITY						= 109;
		public const int BCF_EMUL_STATE						= 110;
		public const int BCF_EMUL_ZIP						= 111;
		public const int BCF_EMUL_LICENSE					= 112;
		public const int BCF_EMUL_SSN						= 113;

		/// <summary>
		/// Success is 1 rather than 0, and the error code is negative. Success has the same value
		/// as BCF_ADDRESS, so a result code cannot be told apart from a field code by its value
		/// alone.
		/// </summary>
		public const int BC_ERR_NONE						= 1; //ok
		public const int BC_ERR_BAD_PARAM					= -1; //bad Callback param
	}
}
