/*
 * Carries configuration settings as plain settable properties with no logic or validation, so
 * unassigned strings remain null. Many settings come in pairs, a property ending in Text beside
 * one holding a value, for example smsApiUserMessageText and smsApiUserMessage.
 */
namespace ADFSCustomAuth
{
    public class ConfigItem
    {
        public string smsApiUrl { get; set; }
        public string authorizeHeader { get; set; }
        public string headerParameters { get; set; }
        public string headerSplitKey { get; set; }
        public string parameterSplitKey { get; set; }
        public string smsApiUserCodeText { get; set; }
        public string smsApiUser { get; set; }
        public string smsApiUserPasswordText { get; set; }
        public string smsApiUserPassword { get; set; }
        public string smsApiUserNumberText { get; set; }

        /// <summary>
        /// apiUser and apiUserPassword are separate from smsApiUser and smsApiUserPassword; nothing
        /// in this class links the two pairs.
        /// </summary>
        public string apiUser { get; set; }
        public string apiUserPassword { get; set; }
        public string smsApiUserNumber { get; set; }
        public string smsApiUserMessageText { get; set; }
        public string smsApiUserMessage { get; set; }
        public string smsApiUserMessageHeaderText { get; set; }
        public string smsApiUserMessageHeader { get; set; }
        public string findSecretKeyParameter { get; set; }
        public string findSamAccountNameParameter { get; set; }
        public string setAdUserAttribute { get; set; }
        public string ldapPath { get; set; }

        public string adAdminUser { get; set; }
        public string adAdminPassword { get; set; }
        public string generateSecretKeyPassword { get; set; }
        public string configTextFile { get; set; }
        public string adMobileAttribute { get; set; }

        public string responseCodeSplit { get; set; }
        /// <summary>
        /// Unlike its neighbours this is an int, so it reads as zero when unset rather than null.
        /// </summary>
        public int responseCodeSplitRoute { get; set; }
        public string responseText { get; set; }
        public string httpPost { get; set; }
        public string customer { get; set; }

        /// <summary>
        /// These two ints default to zero when no value is assigned, whereas the string settings
        /// default to null.
        /// </summary>
        public int smsEkstraUserCode { get; set; }
        public int smsEkstraAccountId { get; set; }
        public string smsApiUserPass { get; set; }
        public string smsApiPath { get; set; }
        public string smsAction { get; set; }

        public string webApiUrl { get; set; }
    }
}
