/*
 * Plain data holders for one patient's personal record. PersonalData carries the single-valued
 * fields plus two lists, Addresses and OtherIDs, created empty with each object so callers can add
 * rows without a null check. Address holds one postal and phone entry tagged by AddressType, and
 * IDs pairs a hospital name with the patient's number there.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
#endregion

namespace CALTENIA.Common
{
    /// <summary>
    /// The single personal record with its addresses and hospital/clinic IDs.
    /// </summary>
    public class PersonalData
    {
        public string PatientID;
        public string Name;
        public DateTime DOB;
        public string Gender;
        public string MartialStatus;
        public string SSNumber;
        public string DrivingLicenseNumber;
        public string Nationality;
        public string AlergicTo;
        public string BloodGroup;
        public string MotherName;
        public string AliasName;
        public string PrimaryLanguage;
        public List<Address> Addresses = new List<Address>();
        public List<IDs> OtherIDs = new List<IDs>();
    }

    public class Address
    {
        public string AddressType;
        public string Street1;
        public string Street2;
        public string City;
        public string State;
        public string Zip;
        public string Country;
        public string Fax;
        public string Phone;
    }

    public class IDs
    {
        public string Hospital;
        public string HospitalID;
    }
}
