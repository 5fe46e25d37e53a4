// Stand-in for the proprietary myLFLib licence-file library (not served by any registry).
// It always refuses: no licence file validates, nothing is authorized, no demo days are left and
// no facilities are licensed. No key, setting or date changes that. Only members the callers use.
namespace myLFLib
{
    public class LF
    {
        /// <summary>No licence file validates here, whatever the folder and file name.</summary>
        public bool EstablishSOEnterpriseLink(string path, string fileName) { return false; }

        public bool isAuthorized() { return false; }

        public int DaysLeft() { return 0; }

        public int GetMaxFacil() { return 0; }

        public int GetCmpID() { return 0; }

        public int EncryptSessionCode() { return 0; }

        public int DecryptSessionCode(int sessionCode, int cmpID) { return 0; }

        public int EncryptFacilityLimit(int facilityLimit, int cmpID) { return 0; }

        /// <summary>Authorization never succeeds.</summary>
        public bool doAuthorize(int sessionCode, int decryptedSessionCode, int encryptedFacilityLimit) { return false; }
    }
}

// Namespaces of the library that callers import but whose types they do not use.
namespace myLFLib.custom { class NamespaceAnchor { } }
namespace myLFLib.Naionals { class NamespaceAnchor { } }
namespace myLFLib.Session { class NamespaceAnchor { } }
namespace myLFLib.General { class NamespaceAnchor { } }
namespace myLFLib.Document { class NamespaceAnchor { } }
