/*
 * Defines request and response shapes for two SMS service formats. One sends a message list with
 * channel settings, the other a single message with a type and reference id. Each request class
 * sets defaults in its constructor, which callers can override.
 */
using System.Collections.Generic;

namespace ADFSCustomAuth
{
    public class SmsDto
    {
        public string User { get; set; }

        public string Password { get; set; }

        public string Originator { get; set; }

        public List<SmsMessageDto> SmsMessages { get; set; }

        public string Channel { get; set; }
        public string RecipientType { get; set; }
        public int BlackListFilter { get; set; }

        /// <summary>
        /// The message list starts empty so callers can add to it at once. RecipientType, Channel
        /// and BlackListFilter get fixed default values.
        /// </summary>
        public SmsDto()
        {
            RecipientType = "BIREYSEL";
            Channel = "AVEAO";
            BlackListFilter = 1;
            SmsMessages = new List<SmsMessageDto>();
        }
    }


    public class SmsMessagePELNOVELDto
    {
        public string GonderilecekTarihSaat { get; set; }
        public string SmsKullaniciAdi { get; set; }
        public string SmsSifre { get; set; }
        public string SmsTurId { get; set; }
        public string ReferansId { get; set; }
        public string TelNo { get; set; }
        public string SmsMesaj { get; set; }

        /// <summary>
        /// GonderilecekTarihSaat starts as an empty string rather than null, and SmsTurId and
        /// ReferansId get fixed values.
        /// </summary>
        public SmsMessagePELNOVELDto()
        {
            SmsTurId = "1453";
            ReferansId = "0";
            GonderilecekTarihSaat = "";
        }
    }



    public class SmsMessageDto
    {

        public string MessageText { get; set; }
        public string Receipent { get; set; }
    }

        public class SmsResponsePELNOVELItem
    {
        /// <summary>
        /// These are ints, so missing JSON values deserialize as 0.
        /// </summary>
        public int SonucKodu { get; set; }
        public int SmsSonucId { get; set; }
        public string SonucAciklama { get; set; }
    }



        public class SmsResponseItem
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
    }
}
