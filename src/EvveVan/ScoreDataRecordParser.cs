/*
 * Turns an XML score record string into a ScoreDataRecord object tree. ExtractScoreData loads the
 * text, finds the root SDR element and requires exactly one SDH header. It passes every SKD
 * element, and only the first SSD element, to helper parsers that build the key and student parts.
 * Every attribute read goes through _GetAttributeValue, so a null node or a missing attribute
 * becomes an empty string, not null. Student parsing depends on order: each SID entry joins the
 * SSH entry that most recently came before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace EvveVan
{
    public class ScoreDataRecordParser
    {
        /// <summary>
        /// Returns the trimmed attribute text, for example " 12 " becomes "12". A null node, an
        /// absent attribute or an empty value all give string.Empty, so callers never see null.
        /// </summary>
        private static string _GetAttributeValue(XmlNode node, string attributeName)
        {
            if (node == null)
                return string.Empty;

            XmlAttribute attribute = node.Attributes[attributeName];

            if (attribute == null || string.IsNullOrEmpty(attribute.Value))
                return string.Empty;

            return attribute.Value.Trim();
        }


        private static ScoreDataHeader _ParseScoreDataHeader(XmlNode node)
        {
            return new ScoreDataHeader()
            {
                SDT_SessionDate = _GetAttributeValue(node, "SDT"),
                STM_SessionTime = _GetAttributeValue(node, "STM"),
                NMK_NumberOfKeys = _GetAttributeValue(node, "NMK"),
                KYV_KeyVersions = _GetAttributeValue(node, "KYV"),
                NMS_NumberOfStudentTests = _GetAttributeValue(node, "NMS"),
                SCN_ScannerSerialNumber = _GetAttributeValue(node, "SCN"),         
                FMJ_FirmwareRevisionMajor = _GetAttributeValue(node, "FMJ"),
                FMM_FirmwareRevisionMinor = _GetAttributeValue(node, "FMM"),
                SPC_SiteTotalPageCount = _GetAttributeValue(node, "SPC"),
                SGC_SiteGenuiteRenvivikFormCount = _GetAttributeValue(node, "SGC"),
                MPC_MachineTotalPageCount = _GetAttributeValue(node, "MPC"),
                UNP_NamePassword = _GetAttributeValue(node, "UNP"),
                CIN_ClassInformation = _GetAttributeValue(node, "CIN"),
                TTP_TestingType = _GetAttributeValue(node, "TTP"),
                TPD_TestingPeriod = _GetAttributeValue(node, "TPD"),
                RES_RescoreIndicator = _GetAttributeValue(node, "RES")
            };
        }

        private static KeyItemCountChange _ParseKeyItemCountChange(XmlNode node)
        {
            return new KeyItemCountChange()
            {
                KNC_NextItemNumber = _GetAttributeValue(node, "KNC"),
            };
        }

        /// <summary>
        /// Builds one KeyItemData per node, in document order; an empty node list gives an empty
        /// array.
        /// </summary>
        private static KeyItemData[] _ParseKeyItemData(XmlNodeList nodes)
        {
            List<KeyItemData> kidList = new List<KeyItemData>(nodes.Count);
            KeyItemData kid;


            foreach (XmlNode node in nodes)
            {
                kid = new KeyItemData();
                kid.KVA_ValidAnswer = _GetAttributeValue(node, "KVA");
                kid.KOV_OmrValues = _GetAttributeValue(node, "KOV");
                kidList.Add(kid);
            }

            return kidList.ToArray();
        }


        private static ScoreKeyHeader _ParseScoreKeyHeader(XmlNode node)
        {
            return new ScoreKeyHeader()
            {
                TID_TestId = _GetAttributeValue(node, "TID"),
                TKV_Version = _GetAttributeValue(node, "TKV"),
                KSS_SubjectiveScore = _GetAttributeValue(node, "KSS"),
                KBF_BrokenLadderFront = _GetAttributeValue(node, "KBF"),
                KBB_BrokenLadderBack = _GetAttributeValue(node, "KBB"),
                KIT_ItemCount = _GetAttributeValue(node, "KIT"),
                KIF_ItemCountFront = _GetAttributeValue(node, "KIF"),
                KIB_ItemCountBack = _GetAttributeValue(node, "KIB"),
            };
        }

        private static ScoreKeyData[] _ParseScoreKeyData(XmlNodeList nodes)
        {
            List<ScoreKeyData> skdList = new List<ScoreKeyData>(nodes.Count);

            ScoreKeyData skd;

            foreach (XmlNode node in nodes)
            {
                skd = new ScoreKeyData();
                // The XmlNodeList indexer returns null when no SKH or KIC child exists, and
                // _GetAttributeValue turns that null into an object whose fields are all empty.
                skd.SKH_KeyHeader = _ParseScoreKeyHeader(node.SelectNodes("SKH")[0]);
                skd.KIC_KeyItemCountChange = _ParseKeyItemCountChange(node.SelectNodes("KIC")[0]);
                // Collects every KID child of this SKD; any count, including zero, is accepted.
                skd.KID_KeyItemData = _ParseKeyItemData(node.SelectNodes("KID"));
                skdList.Add(skd);
            }

            return skdList.ToArray();
        }



        private static StudentDataHeader _ParseStudentDataHeader(XmlNode node)
        {
            return new StudentDataHeader()
            {
                SIN_Id = _GetAttributeValue(node, "SIN"),
                STV_TestVersion = _GetAttributeValue(node, "STV"),
                SBF_TestBrokenLadderFront = _GetAttributeValue(node, "SBF"),
                SBB_TestBrokenLadderBack = _GetAttributeValue(node, "SBB"),
                SUN_TestNumber = _GetAttributeValue(node, "SUN"),
                SOR_RosterOffset = _GetAttributeValue(node, "SOR"),
                SMC_MultipleChoiceScore = _GetAttributeValue(node, "SMC"),
                SSS_SubjectiveScore = _GetAttributeValue(node, "SSS"),
                STS_TotalScore = _GetAttributeValue(node, "STS"),
            };
        }


        private static StudentItemData _ParseStudentDataItem(XmlNode node)
        {
            return new StudentItemData()
            {
                SVM_ItemValidAnswerMarks = _GetAttributeValue(node, "SVM"),
                SOV_ItemOmrValues = _GetAttributeValue(node, "SOV"),
                SIE_ItemEvaluation = (ItemEvaluationResult)_GetAttributeValue(node, "SIE")[0],
            };
        }

        /// <summary>
        /// Reads the SSD children as a flat sequence in which an SSH opens a new student record and
        /// each following SID is added to that record's item list.
        /// </summary>
        private static ScoreStudentData[] _ParseStudentData(XmlNode ssdNode)
        {
            List<ScoreStudentData> ssdList = new List<ScoreStudentData>();
            ScoreStudentData ssd = null;

            foreach (XmlNode node in ssdNode.ChildNodes)
            {
                // An SID that comes before any SSH finds ssd still null and throws
                // NullReferenceException. Any other child name, including "#comment" for an XML
                // comment, throws the unrecognized-tag exception.
                if (node.Name.Equals("SSH"))
                {
                    ssd = new ScoreStudentData();
                    ssd.SSH_StudentDataHeader = _ParseStudentDataHeader(node);
                    ssd.SID_StudentItemDataList = new List<StudentItemData>();
                    ssdList.Add(ssd);
                }
                else if (node.Name.Equals("SID"))
                    ssd.SID_StudentItemDataList.Add(_ParseStudentDataItem(node));

                else
                    throw new Exception("Unrecognized tag encountered under SSD tag");
            }

            return ssdList.ToArray();
        }

        public static ScoreDataRecord ExtractScoreData(string xmlData)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources such as DTDs or entities are not fetched while
            // the string is loaded.
            doc.XmlResolver = null;

            doc.LoadXml(xmlData);

            // Searching from the document matches only a root element named SDR; a differently
            // named root gives null and the exception below.
            XmlElement sdr = (XmlElement)doc.SelectSingleNode("SDR");
            if (sdr == null)
                throw new Exception("The file does not contain SDR tag.");

            // GetElementsByTagName searches all descendants of SDR, not just its direct children,
            // so a nested SDH also counts toward the check below.
            XmlNodeList sdh = sdr.GetElementsByTagName("SDH");
            XmlNodeList skdList = sdr.GetElementsByTagName("SKD");
            XmlNodeList ssdList = sdr.GetElementsByTagName("SSD");

            // Both zero headers and more than one header are rejected.
            if (sdh.Count != 1)
                throw new Exception("Invalid number of data header elements in the given file");


            // Further SSD elements are ignored. If there is no SSD at all, ssdList[0] is null and
            // _ParseStudentData throws when it reads ChildNodes. Having no SKD elements gives an
            // empty key array.
            ScoreDataRecord sdrParsed = new ScoreDataRecord()
            {
                SDH_DataHeader = _ParseScoreDataHeader(sdh[0]),
                SKD_KeyData = _ParseScoreKeyData(skdList),
                SSD_StudentData = _ParseStudentData(ssdList[0]),
            };

            return sdrParsed;
        }

    }
}
