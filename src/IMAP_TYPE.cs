/*
 * Gives each IMAP_TYPE name a value from 1 to 13. No member is 0, so default(IMAP_TYPE) matches no
 * name.
 */
namespace POSRest
{
    public enum IMAP_TYPE
    {
        NMSG = 1
        , FROM = 2
        , DATE = 3
        , HEADER = 4
        , BODY = 5
        , STATUS = 6
        , SELECT = 7
        , BODYPEEK = 8
        , BODYPEEK0 = 9
        , BODYPEEK1 = 10
        , BODYANDTEXTATTACHMENT = 11
        , STRUCTURE = 12
        , DUMMY = 13 // use for dummy and return nothing
    }
}
