/*
 * Holds per-request state as a mutable set of settable properties, grouping the user name, tokens,
 * counters, timing values and nested screen, validation and response objects. Only the constructor
 * runs any logic.
 */
using System;
using ADFSCustomAuth.Dtos;
using ADFSCustomAuth.Items;
using ADFSCustomAuth.Items.General;

namespace ADFSCustomAuth
{
    public class AdfsProps
    {
        public AdfsProps()
        {
            // CreateDate takes the local clock time, not UTC, when the object is built; the public
            // setter still lets callers replace it afterwards.
            CreateDate = DateTime.Now;
        }

        public long Milliseconds { get; set; }
        public long DefaultMilliseconds { get; set; }
        public int OptionScopeId { get; set; }
        public int PresentationFormId { get; set; }
        public short ValidationCount { get; set; }
        public short FailedAttempt { get; set; }
        public string UserName { get; set; }
        public string ActivityId { get; set; }
        public string Token { get; set; }
        public string ServiceToken { get; set; }
        public string qrData { get; set; }
        public string SecretKey { get; set; }
        public string SelectedPhone { get; set; }
        public string RefCode { get; set; }
        public bool SendSms { get; set; }
        public bool SendSysLog { get; set; }
        public DateTime CreateDate { get; set; }
        public ScreenManagementDto ScreenManagement { get; set; }
        public UserValidationItem UserValidation { get; set; }
        public ResultItem<AdfsResponseItem> ResponseItem { get; set; }
    }
}
