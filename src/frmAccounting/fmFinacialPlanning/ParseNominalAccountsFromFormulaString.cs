/*
 * Expands a formula by replacing each @...@ segment with the Nominal_IDs of the nominal accounts
 * that match it, with the segment read as an XPO criteria string. Every character outside the
 * markers is copied unchanged.
 */
using DevExpress.Xpo;
using System;
using Database_Objects;

namespace NORNEREN.frmAccounting.fmFinacialPlanning
{
    public class ParseNominalAccountsFromFormulaString
    {

        /// <summary>
        /// Matches are written as quoted IDs joined by " +": a segment matching A and B becomes 'A'
        /// +'B', and a segment matching nothing becomes empty text. An empty formula returns an
        /// empty string, and any text after an unclosed @ is dropped.
        /// </summary>
        public static string GetString(string formula, Session dbSession)
        {
            char[] array = formula.ToCharArray();

            string returnString = "";
            Boolean buildingKey = false;
            if (array.Length > 0)
            {
                string nominalCodeString = "";
                foreach (char character in array)
                {
                    if (buildingKey == false)
                    {
                        if (character.ToString() == "@")
                        {
                            buildingKey = true;
                            nominalCodeString = "";
                        }
                        else
                        {
                            returnString = returnString + character.ToString();
                        }
                    }
                    else
                    {
                        if (character.ToString() == "@")
                        {
                            buildingKey = false;
                            using (DevExpress.Xpo.XPCollection<tblNominalAccounts> allNominalAccounts = new DevExpress.Xpo.XPCollection<tblNominalAccounts>(dbSession))
                            {
                                // The text between the markers is used as the criteria exactly as
                                // written.
                                allNominalAccounts.CriteriaString = nominalCodeString;
                                string nominalAccountNos = "";
                                try
                                {
                                    allNominalAccounts.Load();
                                    foreach (tblNominalAccounts nominalAccount in allNominalAccounts)
                                    {
                                        nominalAccountNos = nominalAccountNos + "'" + nominalAccount.Nominal_ID + "' +";
                                    }
                                }
                                catch
                                {
                                    // Any failure while loading, such as criteria text that cannot
                                    // be read, is reported as a plain exception naming the whole
                                    // formula. The original error is not kept.
                                    throw new Exception("Calculation '" + formula + " is not valid!");
                                }

                                // Removes the trailing " +" left after the last ID.
                                if (nominalAccountNos.Length > 0)
                                    nominalAccountNos = nominalAccountNos.Remove(nominalAccountNos.Length - 2);

                                returnString = returnString + nominalAccountNos;
                            }

                            nominalCodeString = "";
                        }
                        else
                        {
                            nominalCodeString = nominalCodeString + character.ToString();
                        }
                    }
                }
            }
            return returnString;
        }

    }
}
