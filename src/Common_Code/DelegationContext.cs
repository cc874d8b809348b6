using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using NORNEREN.CommonCode;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Everything the delegation control needs to know about "who might do work on
    /// your behalf", gathered once so that the control itself never has to walk the
    /// frmShell singletons.
    ///
    ///   • Role and the Administrator flag decide, through DelegatedTasks, whether
    ///     you may delegate at all.
    ///   • The company list comes from CompanyDatabases, so there is no second copy
    ///     of "which companies there are".
    /// </summary>
    public class DelegationContext
    {
        /// <summary>Your Personnel row here — the one that will have done the work.</summary>
        public int PersonnelId { get; set; }

        /// <summary>The login of whoever is at the keyboard.</summary>
        public string Logon { get; set; }

        /// <summary>
        /// Filled by NameOf when the context is built: the Personnel name if there is one,
        /// otherwise the Windows user name, otherwise the login.
        /// </summary>
        public string Name { get; set; }

        /// <summary>The company DataHub is currently pointed at.</summary>
        public string CompanyName { get; set; }

        /// <summary>May you delegate anything at all?</summary>
        public bool MayDelegate { get; set; }

        /// <summary>
        /// May you delegate a task to a person at a DIFFERENT company? Only ever true
        /// when MayDelegate is true as well.
        /// </summary>
        public bool MayDelegateAcrossCompanies { get; set; }

        /// <summary>Every company DataHub can reach.</summary>
        public List<CompanyDatabases.Company> Companies { get; set; }

        /// <summary>
        /// Companies starts as an empty list rather than null, so CrossCompany and Reachable can
        /// read Count and enumerate before ForCurrentUser replaces it.
        /// </summary>
        public DelegationContext()
        {
            Companies = new List<CompanyDatabases.Company>();
        }

        /// <summary>Only true when there really is somewhere else to go.</summary>
        public bool CrossCompany
        {
            // With one company or none there is nowhere else to delegate to, so both permission
            // flags alone are not enough.
            get { return MayDelegate && MayDelegateAcrossCompanies && Companies.Count > 1; }
        }

        /// <summary>The CompanyDatabases row you are working at right now, if DataHub found one.</summary>
        public CompanyDatabases.Company HomeCompany
        {
            // Null when no row in Companies carries CompanyName; Reachable covers that case with
            // StandIn.
            get { return CompanyDatabases.Find(Companies, CompanyName); }
        }

        public bool IsHome(CompanyDatabases.Company company)
        {
            // A null company is never home, and names are matched ignoring case.
            return company != null
                && String.Equals(company.Name, CompanyName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The companies whose list of people is worth asking — this one first. When
        /// cross-company delegation is not allowed that is just this one.
        /// </summary>
        public List<CompanyDatabases.Company> Reachable()
        {
            List<CompanyDatabases.Company> reachable = new List<CompanyDatabases.Company>();

            CompanyDatabases.Company home = HomeCompany;
            // The home company is always first, and the list is never empty: a made-up row stands
            // in when the company list does not name the current company.
            reachable.Add(home ?? StandIn());

            // Without cross-company permission the caller gets exactly one entry.
            if (!CrossCompany) return reachable;

            foreach (CompanyDatabases.Company company in Companies)
            {
                // The home row is skipped here because it was already added first; otherwise it
                // would appear twice.
                if (!IsHome(company)) reachable.Add(company);
            }

            return reachable;
        }

        /// <summary>
        /// A row for the company DataHub is pointed at when the company list holds
        /// no row for it by that name.
        /// </summary>
        private CompanyDatabases.Company StandIn()
        {
            // A null CompanyName becomes an empty Name here, so the row never carries a null name.
            return new CompanyDatabases.Company
            {
                Name = CompanyName ?? String.Empty,
                IsSqlServer = true
            };
        }

        /// <summary>
        /// Build the context for the person at the keyboard right now.
        /// </summary>
        /// <param name="role">The role recorded against them.</param>
        /// <param name="personnelId">Their Personnel row at this company.</param>
        /// <param name="administratorFlag">The Administrator flag held on their Personnel row.</param>
        public static DelegationContext ForCurrentUser(string role, int personnelId, bool administratorFlag)
        {
            DelegationContext context = new DelegationContext
            {
                PersonnelId = personnelId,
                Logon = Convert.ToString(frmShell.Login_ID).Trim(),
                CompanyName = Convert.ToString(frmShell.companyName).Trim()
            };

            // A company where elevated capabilities are blocked overrides whatever the role and
            // Administrator flag would allow.
            context.MayDelegate = !PersonnelRoles.ElevatedCapabilitiesBlockedIn(context.CompanyName)
                && DelegatedTasks.MayDelegate(role, administratorFlag);

            // Built on MayDelegate, so MayDelegateAcrossCompanies can never be true while
            // MayDelegate is false.
            context.MayDelegateAcrossCompanies = context.MayDelegate
                && PersonnelRoles.CurrentUserHasCrossCompanyDelegationFlag();

            context.Companies = CompanyDatabases.Snapshot();
            context.Name = NameOf(personnelId);

            return context;
        }

        private static string NameOf(int personnelId)
        {
            try
            {
                // A zero or negative id skips the query and goes straight to the fallbacks.
                if (personnelId > 0)
                {
                    object raw = Common.executeScalar(
                        "SELECT TOP 1 LTRIM(RTRIM(ISNULL(Forenames, '') + ' ' + ISNULL(Surname, ''))) FROM dbo.tblPersonnel WHERE Personnel_ID = @Personnel",
                        new SqlParameter("@Personnel", System.Data.SqlDbType.Int) { Value = personnelId });

                    // A NULL result or an all-blank name falls through to the fallbacks rather
                    // than returning an empty name.
                    string name = raw == null || raw == DBNull.Value ? String.Empty : Convert.ToString(raw).Trim();
                    if (name.Length > 0) return name;
                }
            }
            catch { /* falls through to the system login */ }

            // Fallback order: the Windows user name first, then the login; either may still be
            // empty.
            string windowsUser = Convert.ToString(frmShell.Username).Trim();
            return windowsUser.Length > 0 ? windowsUser : Convert.ToString(frmShell.Login_ID).Trim();
        }
    }
}
