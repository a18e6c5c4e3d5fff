// Does AD FS's part for one sign-in on the console: loads the adapter, shows its pages and posts
// the fields read from standard input as name=value lines (a blank line submits).
using ADFSCustomAuth;
using Microsoft.IdentityServer.Web.Authentication.External;
using System;
using System.Collections.Generic;
using System.Security.Claims;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            var adapter = new MyAdapter();
            // 1033 is the only LCID that MyMetadata lists, so its friendly name serves as the
            // console title.
            Console.WriteLine(adapter.Metadata.FriendlyNames[1033]);

            var context = new Context();
            // args[0] is the UPN, so running with no argument throws IndexOutOfRangeException. The
            // request is null because nothing listens over HTTP here.
            var page = adapter.BeginAuthentication(new Claim(ClaimTypes.Upn, args[0]), null, context);
            Claim[] claims = null;
            // Only a null page ends the loop; an error page is printed and read like any other
            // page.
            while (page != null)
            {
                Console.WriteLine(page.GetPageTitle(context.Lcid));
                Console.WriteLine(((IAdapterPresentationForm)page).GetFormHtml(context.Lcid));

                var proof = new Proof();
                string line;
                // An empty line submits the fields; end of input makes ReadLine return null, and
                // the program exits without claims.
                while ((line = Console.ReadLine()) != "")
                {
                    if (line == null)
                    {
                        return;
                    }
                    // The split happens only at the first '=', so later ones stay in the value:
                    // "otp=12=3" sets otp to "12=3". A line with no '=' gives an empty value, and
                    // a repeated name keeps its last value.
                    var field = line.Split(new[] { '=' }, 2);
                    proof.Properties[field[0]] = field.Length > 1 ? field[1] : "";
                }
                page = adapter.TryEndAuthentication(context, proof, null, out claims);
            }

            foreach (var claim in claims)
            {
                Console.WriteLine(claim.Type + ": " + claim.Value);
            }
        }
    }

    class Context : IAuthenticationContext
    {
        public string ActivityId { get; } = Guid.NewGuid().ToString();
        public string ContextId { get; } = Guid.NewGuid().ToString();
        public int Lcid => 1033;
        /// <summary>
        /// Data is the only store the adapter keeps between calls, so this one context must serve
        /// every round.
        /// </summary>
        public Dictionary<string, object> Data { get; } = new Dictionary<string, object>();
    }

    class Proof : IProofData
    {
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
    }
}
