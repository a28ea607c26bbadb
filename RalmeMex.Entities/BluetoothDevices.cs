/*
 * SQLite row for a Bluetooth device family. FamilyId is the primary key without AutoIncrement, so
 * its value comes from the caller and inserting a duplicate FamilyId conflicts with the existing
 * row.
 */
using System;
using SQLite;

namespace RalmeMex.Entities
{
  public  class BluetoothDevices
    {
        [PrimaryKey]
        public int FamilyId { get; set; }

        public string FamilyName { get; set; }

        public string DisplayedFamilyName { get; set; }

        public bool IsActive { get; set; }

        public bool IsFamily { get; set; }

        public string Version { get; set; }

        public bool IsDefault { get; set; }

        public string Configuration { get; set; }

        public int CorporateAccountId { get; set; }

        public bool IsUpdated { get; set; }
    }

}
