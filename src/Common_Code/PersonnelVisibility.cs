namespace NORNEREN.Common_Code
{
    /// <summary>
    /// SQL WHERE fragments that decide which personnel rows a list may show.
    ///
    /// Former and prospective personnel are only listed to a viewer that
    /// <see cref="PersonnelRoles.CurrentUserCanSeeNonCurrentPersonnel"/> allows, and only when the caller asks for everybody.
    /// </summary>
    public static class PersonnelVisibility
    {
        /// <summary>
        /// This is the two fragments below joined with AND, so it also drops shared-login accounts.
        /// </summary>
        public const string CurrentStaffOnly =
            "ISNULL(Leaver,0) = 0 AND ISNULL(Potential_Employee,0) = 0 AND ISNULL(Non_Personnel_Account,0) = 0";

        public const string NotASharedLogin = "ISNULL(Non_Personnel_Account,0) = 0";
        /// <summary>
        /// ISNULL treats a NULL flag as 0, so a row with no flag set counts as neither left nor
        /// prospective. This fragment does not look at Non_Personnel_Account.
        /// </summary>
        public const string NotLeftOrProspective = "ISNULL(Leaver,0) = 0 AND ISNULL(Potential_Employee,0) = 0";

        public static bool CurrentUserMaySeeFormerAndProspective()
        {
            return PersonnelRoles.CurrentUserCanSeeNonCurrentPersonnel();
        }

        /// <summary>What a browse or picker of people may list, as a WHERE fragment, or null for no restriction.
        /// showEverybody is honoured only for the roles that may see former and prospective colleagues;
        /// everyone else always gets the people who have neither left nor are prospective.</summary>
        public static string ForBrowsing(bool showEverybody)
        {
            // Both conditions are needed: a viewer without the role falls through to the
            // restricted fragment even when showEverybody is true. A null result means no filter
            // is added at all.
            if (showEverybody && CurrentUserMaySeeFormerAndProspective()) return null;
            return NotLeftOrProspective;
        }
    }
}
