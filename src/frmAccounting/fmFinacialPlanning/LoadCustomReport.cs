/*
 * Builds the lines of a named custom report for a set of periods. The report title is looked up to
 * find its template, whose detail lines are read in line-number order and copied with their layout
 * settings. For each line whose formula is not BLANK, the formula is resolved against nominal
 * accounts and evaluated once per period. The list of lines built so far is passed into each
 * evaluation. Lines are appended in order, so at each evaluation the list holds only the lines
 * that come before the current one.
 */
using System;
using System.Linq;
using NORNEREN.CommonCode;
using Database_Objects;
using DevExpress.Xpo;
using NORNEREN.frmAccounting.fmFinacialPlanning.Models;
using System.Collections.Generic;


namespace NORNEREN.frmAccounting.fmFinacialPlanning
{
    public class LoadCustomReport
    {
        public List<TemplateDetails> Load(PeriodValues[] periodsMap, string customReportName)
        {
            var templateData = new List<TemplateDetails>();

            var session = Factory.CreateNewSession();

            // Single quotes in the title are doubled before the title is embedded in the SQL. If
            // several templates share a title, TOP 1 picks one of them.
            var templateIDObject = session.ExecuteScalar($"SELECT TOP 1 Template_ID FROM tblCustomReportTemplateHeaders WHERE Report_Title = '{customReportName.Replace("'", "''")}'");

            if (templateIDObject != null)
            {

                using (var templateDetailsCollection = new XPCollection<tblCustomReportTemplateDetails>(session))
                {
                    templateDetailsCollection.CriteriaString = $"Template_ID = {templateIDObject}";
                    templateDetailsCollection.Sorting.Add(new SortProperty("Line_No", DevExpress.Xpo.DB.SortingDirection.Ascending));
                    templateDetailsCollection.Load();

                    foreach (var reportLine in templateDetailsCollection)
                    {
                        TemplateDetails templateDetails = new TemplateDetails
                        {
                            Line_No = reportLine.Line_No,
                            Description = reportLine.Description,
                            Column_No = reportLine.Column_No,
                            Line_Type = reportLine.Line_Type,
                            Bold = reportLine.Bold,
                            Italic = reportLine.Italic,
                            Underline = reportLine.Underline,
                            Line_Colour = reportLine.Line_Colour,
                            Font_Colour = reportLine.Font_Colour,
                            Space_Above = reportLine.Space_Above,
                            Space_Below = reportLine.Space_Below,
                            periodColumnValues = new PeriodColumnValues[periodsMap.Count()]
                        };

                        // The BLANK test ignores case, while the PRIOR: prefix test below is
                        // case-sensitive.
                        if (reportLine.Formula.ToUpper() != "BLANK") {

                            bool priorYear = reportLine.Formula.StartsWith("PRIOR:");

                            for (int i = 0; i < periodsMap.Count(); i++)
                            {
                                templateDetails.periodColumnValues[i] = new PeriodColumnValues
                                {
                                    PeriodName = periodsMap[i].Period.ToString()
                                };

                                if (priorYear)
                                {
                                    // Removing the prefix changes the loaded line's Formula, so
                                    // later periods find nothing to remove. priorYear stays true,
                                    // so every period is still shifted, and the formula kept at
                                    // the end has no prefix.
                                    reportLine.Formula = reportLine.Formula.Replace("PRIOR:", "");
                                    string cal = ParseNominalAccountsFromFormulaString.GetString(reportLine.Formula, session);
                                    // Prior-year values use each period's dates moved back one
                                    // year, while the period itself is passed unchanged.
                                    templateDetails.periodColumnValues[i].Value = FormulaValueComputer.GetValueFromFormulaForPeriod(cal, periodsMap[i].Period_Start.AddYears(-1), periodsMap[i].Period_End.AddYears(-1), periodsMap[i], templateData, session);
                                }
                                else
                                {
                                    string cal = ParseNominalAccountsFromFormulaString.GetString(reportLine.Formula, session);
                                    templateDetails.periodColumnValues[i].Value = FormulaValueComputer.GetValueFromFormulaForPeriod(cal, periodsMap[i].Period_Start, periodsMap[i].Period_End, periodsMap[i], templateData, session);
                                }

                            }
                        }


                        templateDetails.Formula = reportLine.Formula;

                        templateData.Add(templateDetails);
                    }
                }


            }
            else
            {
                // Raised when no template header has exactly this title.
                throw new System.NotImplementedException("Report Template Not Found!");
            }

            return templateData;
        }

    }
}
