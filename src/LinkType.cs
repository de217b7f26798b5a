/*
 * Enumerates the links the program can open; values start at 1, so no member is zero.
 */
namespace TALRAREL
{
    public enum LinkType
    {
        HomepageURL = 1,
        ComparePlansURL = 2,
        SupportWindowsURL = 3,
        SupportMacURL = 4,
        FeedbackURL = 5,
        ResendActivationURL = 6,
        TermsOfServiceURL = 7,
        SAMLLoginPageURL = 8,
    }
}
