/*
 * Holds account id, language code, version and last sync date, all as strings.
 */
using System;

namespace RalmeMex.Entities
{
    public class GetBluetoothSendObject
    {

        public string CorporateAccountId { get; set; }

        public string LanguageCode { get; set; }

        public string Version { get; set; }

        public string LastSyncDate { get; set; }
    }
}
