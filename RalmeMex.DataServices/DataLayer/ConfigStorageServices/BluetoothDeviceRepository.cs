/*
 * Looks up a stored Bluetooth device configuration row by device family name in the
 * BluetoothDevices table. It returns null when nothing matches or when the lookup throws; any
 * exception is logged.
 */
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Mappers;
using RalmeMex.Entities;
using RalmeMex.Interfaces.DataLayer;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using System;
using Bratero.CustomerAuditApplication;

namespace RalmeMex.DataServices.DataLayer.ConfigStorageServices
{
    public class BluetoothDeviceRepository : BaseRespository<Entities.BluetoothDevices>, IBuletoothDeviceRepository
    {
        public BluetoothDeviceRepository(ISqlite sqlite) : base(sqlite)
        {
            TableName = "BluetoothDevices";
            PrimaryKeyName = "FamilyId";
        }
        public Entities.BluetoothDevices FetchDeviceConfigurations(string SelectedBLEDeviceName)
        {
            try
            {
                // Uses the base Find overload that takes a column name, so the given name is
                // matched against FamilyName rather than against the FamilyId primary key.
                var selectDevice = Find(SelectedBLEDeviceName, "FamilyName");
                if (selectDevice != null)
                {
                    return selectDevice;
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, "FetchDeviceConfigurations");
            }
            return null;
        }
    }
}
