using System;
using System.Reflection;
using System.IO;
using System.Data;

namespace LaserScanning {
    public class GeneralClient {
        public static string MessageboxCaption = "";

        public static string Application = "OL Laser";
        public static string Administrator = "Admin";
        public static string Admin_Mail = "admin@ol-laser.example";
        public static string Home = "www.ol-laser.example";
        public static string UserLanguage = "";
        public static string WorkingDirectory = "";
        public static string TargetDir = "";

        private static string m_CurrentLanguage = "SWE";
        private static DataSet m_LanguageData = null;

        public GeneralClient() {
        }

        /// <summary>
        /// Loads the embedded language XML into a DataSet. On failure it sets m_LanguageData to
        /// null, so GetLedText then returns the "missing" text instead of throwing.
        /// </summary>
        public static void InitLanguage (string languageIn) { //set language of Application
			m_CurrentLanguage = languageIn;
			m_LanguageData = new DataSet(); //language data in dataset
            try {
                using (Stream fileStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("LaserScanning.OL_LaserLanguage.xml"))
                    m_LanguageData.ReadXml(fileStream);
            } catch (Exception e) {
                CommonFunctions.ShowMessageBox_Error(e.Message, Application + "-" + MethodBase.GetCurrentMethod().Name);
                m_LanguageData = null;
            }
        }

        public static void InitLanguage() {
            InitLanguage(UserLanguage);
        }
        
        /// <summary>
        /// Looks up a text through three levels: Source by name, then SourceIndex under that
        /// source, then Language under that index. The first argument is ignored, and the lookup
        /// uses m_CurrentLanguage, not the language parameter. An unknown source or language gives
        /// an empty string.
        /// </summary>
        public static string GetLedText(string ApplicationDummy, string source, string sourceIndex, string language) {
            // Source = tag in dokument (class name), eg Form1
            // SourceIndex = tag in dokument, eg. HeadingText
            // Language = elementname in language data

            string text = ""; //textstring to be exchanged to language specific
			DataView dv1; //dataview for lookup in languagedocument
			int id1 = 0;
			DataView dv2; //dataview for lookup in languagedocument
			int id2 = 0;

			DataView dv3; //dataview for lookup in languagedocument

            if (m_LanguageData == null) {   //error if Language has not been initated
                text = "Language support is missing.";
                text += Environment.NewLine + Administrator + " " + Admin_Mail;
            } else {
                dv1 = m_LanguageData.Tables["Source"].DefaultView;      // source in system - class found in language document, under <Source>
                // Quotes are doubled because the names go into a DataView RowFilter expression. An
                // unescaped quote would break the filter.
                dv1.RowFilter = "name = '" + escapeFilterValue(source) + "'";

                if (dv1.Count == 1) {
                    id1 = Int32.Parse(dv1[0]["Source_Id"].ToString());       //source_id that corresponds to class name 
                    dv2 = m_LanguageData.Tables["SourceIndex"].DefaultView;  // sourceindex in system - text object found in language document, under <SourceIndex>
                    dv2.RowFilter = "Source_Id = " + id1.ToString() + " AND name = '" + escapeFilterValue(sourceIndex) + "'";

                    // If the source exists but the index does not, the result is a fallback
                    // message. Lookups that fail before this point give an empty string.
                    if (dv2.Count == 1) {
                        id2 = Int32.Parse(dv2[0]["SourceIndex_Id"].ToString());
                        dv3 = m_LanguageData.Tables["Language"].DefaultView; // language element in language document, under <Language>
                        dv3.RowFilter = "SourceIndex_Id = " + id2.ToString() + " AND name = '" + escapeFilterValue(m_CurrentLanguage) + "'";
                        if (dv3.Count == 1) {
                            // Column 1 is taken by position, so it depends on the column order
                            // that ReadXml infers from the XML.
                            text = dv3[0][1].ToString(); // here is text string to be exchanged retrieved from langage document
                        }
                    } else if (sourceIndex != "LanguageSupportMissingForSource") {
                        // This fallback calls itself once: if the fallback index is missing too,
                        // that call gives an empty string instead of calling itself again.
                        text = GetLedText(Application, "GeneralClient", "LanguageSupportMissingForSource", UserLanguage);
                        text += sourceIndex;
                        text += Environment.NewLine + Administrator + " " + Admin_Mail;
                    }
                } else {
                    // do nothing
                }
            }
            return text;
        }

        private static string escapeFilterValue(string value) {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
