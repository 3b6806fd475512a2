/*
 * Holds string constants for comparing against the text HSPResult.GetDomain returns, which names
 * the service that produced a result.
 */
using System;
public partial class HSPResult
{
    /// <summary>
    /// Has only const strings; since C# == compares strings by content, a domain value can be
    /// checked directly against these.
    /// </summary>
    public class HSPResultDomain
    {

        /// <summary>
        /// Each value repeats the part of its constant name after HSP_RESULT_DOMAIN_, so a logged
        /// domain maps back to its constant by name.
        /// </summary>
        public const String HSP_RESULT_DOMAIN_HTTPMANAGER = "HTTPMANAGER";

        public const String HSP_RESULT_DOMAIN_MFSCONNECTOR = "MFSCONNECTOR";

        public const String HSP_RESULT_DOMAIN_BIPSERVICE = "BIPSERVICE";

        public const String HSP_RESULT_DOMAIN_ICONSERVICE = "ICONSERVICE";

        public const String HSP_RESULT_DOMAIN_NOTICESERVICE = "NOTICESERVICE";

        public const String HSP_RESULT_DOMAIN_LAUNCHINGSERVICE = "LAUNCHINGSERVICE";

        public const String HSP_RESULT_DOMAIN_PHOTOSERVICE = "PHOTOSERVICE";

        public const String HSP_RESULT_DOMAIN_LOGINSERVICE = "LOGINSERVICE";

        public const String HSP_RESULT_DOMAIN_HSPSERVICE = "HSPSERVICE";

        public const String HSP_RESULT_DOMAIN_MASHUP = "MASHUP";

        public const String HSP_RESULT_DOMAIN_WEBCLIENTSERVICE = "WEBCLIENTSERVICE";

        public const String HSP_RESULT_DOMAIN_CGPSERVICE = "CGPSERVICE";

        public const String HSP_RESULT_DOMAIN_PAYMENTSERVICE = "PAYMENTSERVICE";

        public const String HSP_RESULT_DOMAIN_UILAUNCHER = "UILAUNCHER";

        public const String HSP_RESULT_DOMAIN_ETC = "ETC";

    }
}
