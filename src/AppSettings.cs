/*
 * Sets a new AppSettings to its defaults: blank login, no phone-only saving, and every interval
 * pair spanning 1 to 5.
 */
namespace Obsalin
{
    public partial class AppSettings
    {
        public AppSettings()
        {
            Username = "";
            Password = "";
            // The phone format and both filters come from Module1.SERT calls.
            PhoneFormat = Module1.SERT("Aflgfm{ai( #>:!", 902299656);
            FilterPhoneInitial = Module1.SERT("", 837669798);
            IsSaveOnlyHasPhone = false;
            IntervalListMin = 1;
            IntervalListMax = 5;
            IntervalNextPageMin = 1;
            IntervalNextPageMax = 5;
            IntervalDetailMin = 1;
            IntervalDetailMax = 5;
            FilterUrls = Module1.SERT("", 932120660);
        }
    }
}
