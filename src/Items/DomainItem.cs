/*
 * Identifies a domain by its NetBIOS name and object GUID.
 */
using System;

namespace ADFSCustomAuth.Items
{
    public class DomainItem
    {
        public string NetBIOS { get; set; }
        public Guid ObjectGuid { get; set; }
    }
}
