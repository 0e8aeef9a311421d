namespace EvveVan
{
	using System.Xml.Serialization;
	using System.Collections.Generic;

	/// <summary>
	/// This class is a structure used to hold critical information slected by OMR 500 operator.
	/// </summary>
	[XmlRoot("SDR")]
	public class ScoreDataRecord
	{
		private string strSourceFilePath;
		private bool bReportProcessed = false;
		private ScoreDataHeader sdhDataHeader;
		private ScoreKeyData[]	skdKeyData;
		private ScoreStudentData[] ssdStudentData;


		/// <summary>
		/// Serialized as a child SDH element; a null header is left out of the output.
		/// </summary>
		[XmlElement("SDH")]
		public ScoreDataHeader SDH_DataHeader 
		{
			set { this.sdhDataHeader = value; }
			get { return this.sdhDataHeader; } 
		}

		/// <summary>
		/// Each key is written as a repeated SKD element directly under SDR, with no wrapper. A
		/// null array writes no SKD elements. Reading a file with none leaves the property null,
		/// not empty.
		/// </summary>
		[XmlElement("SKD")]
		public ScoreKeyData[] SKD_KeyData 
		{
			set { this.skdKeyData = value; }
			get { return this.skdKeyData; } 
		}

		/// <summary>
		/// Repeated SSD elements directly under SDR, one per student test. The null and empty rules
		/// match SKD_KeyData.
		/// </summary>
		[XmlElement("SSD")]
		public ScoreStudentData[] SSD_StudentData 
		{
			set { this.ssdStudentData = value; }
			get { return this.ssdStudentData; } 
		}

		/// <summary>
		/// Kept outside the XML. After reading a record from a file, the caller sets it, and it is
		/// not saved back.
		/// </summary>
		[XmlIgnore]
		public string SourceFilePath
		{
			set { this.strSourceFilePath = value; }
			get { return this.strSourceFilePath; }
		}

		/// <summary>
		/// Not serialized, so after each read it is false until set again.
		/// </summary>
		[XmlIgnore]
		public bool ReportProcessed
		{
			set { this.bReportProcessed = value; }
			get { return this.bReportProcessed; }
		}

		/// <summary>
		/// The XmlSerializer needs a public parameterless constructor to build the record when
		/// reading.
		/// </summary>
		public ScoreDataRecord()
		{
		}
	}

	/// <summary>
	/// This class is a structure used to hold values of critical
	/// information slected by the OMR 500 operator.
	/// Please refer the XML Definitions Document for details.
	/// </summary>
	[XmlType("SDH")]
	public class ScoreDataHeader
	{
		private string strSDT_SessionDate;
		private string strSTM_SessionTime;
		private string strNMK_NumberOfKeys;
		private string strKYV_KeyVersions;
		private string strNMS_NumberOfStudentTests;
		private string strSCN_ScannerSerialNumber;
		private string strFMJ_FirmwareRevisionMajor;
		private string strFMM_FirmwareRevisionMinor;
		private string strSPC_SiteTotalPageCount;
		private string strSGC_SiteGenuiteRenvivikFormCount;
		private string strMPC_MachineTotalPageCount;
		private string strUNP_NamePassword;
		private string strCIN_ClassInformation;
		private string strTTP_TestingType;
		private string strTPD_TestingPeriod;
		private string strRES_RescoreIndicator;

		/// <summary>
		/// The date and time are kept as two separate, unparsed strings.
		/// </summary>
		[XmlAttribute("SDT")]
		public string SDT_SessionDate
		{
			get { return this.strSDT_SessionDate; }
			set { this.strSDT_SessionDate = value; }
		}

		[XmlAttribute("STM")]
		public string STM_SessionTime
		{
			get { return this.strSTM_SessionTime; }
			set { this.strSTM_SessionTime = value; }
		}

		/// <summary>
		/// Nothing here checks NMK against the number of SKD elements or NMS against the number of
		/// SSD elements. Code that relies on these counts must compare them itself.
		/// </summary>
		[XmlAttribute("NMK")]
		public string NMK_NumberOfKeys
		{
			get { return this.strNMK_NumberOfKeys; }
			set { this.strNMK_NumberOfKeys = value; }
		}

		[XmlAttribute("KYV")]
		public string KYV_KeyVersions
		{
			get { return this.strKYV_KeyVersions; }
			set { this.strKYV_KeyVersions = value; }
		}

		[XmlAttribute("NMS")]
		public string NMS_NumberOfStudentTests
		{
			get { return this.strNMS_NumberOfStudentTests; }
			set { this.strNMS_NumberOfStudentTests = value; }
		}

		[XmlAttribute("SCN")]
		public string SCN_ScannerSerialNumber
		{
			get { return this.strSCN_ScannerSerialNumber; }
			set { this.strSCN_ScannerSerialNumber = value; }
		}

		[XmlAttribute("FMJ")]
		public string FMJ_FirmwareRevisionMajor
		{
			get { return this.strFMJ_FirmwareRevisionMajor; }
			set { this.strFMJ_FirmwareRevisionMajor = value; }
		}

		[XmlAttribute("FMM")]
		public string FMM_FirmwareRevisionMinor
		{
			get { return this.strFMM_FirmwareRevisionMinor; }
			set { this.strFMM_FirmwareRevisionMinor = value; }
		}

		[XmlAttribute("SPC")]
		public string SPC_SiteTotalPageCount
		{
			get { return this.strSPC_SiteTotalPageCount; }
			set { this.strSPC_SiteTotalPageCount = value; }
		}

		[XmlAttribute("SGC")]
		public string SGC_SiteGenuiteRenvivikFormCount
		{
			get { return this.strSGC_SiteGenuiteRenvivikFormCount; }
			set { this.strSGC_SiteGenuiteRenvivikFormCount = value; }
		}

		[XmlAttribute("MPC")]
		public string MPC_MachineTotalPageCount
		{
			get { return this.strMPC_MachineTotalPageCount; }
			set { this.strMPC_MachineTotalPageCount = value; }
		}

		[XmlAttribute("UNP")]
		public string UNP_NamePassword
		{
			get { return this.strUNP_NamePassword; }
			set { this.strUNP_NamePassword = value; }
		}

		[XmlAttribute("CIN")]
		public string CIN_ClassInformation
		{
			get { return this.strCIN_ClassInformation; }
			set { this.strCIN_ClassInformation = value; }
		}

		[XmlAttribute("TTP")]
		public string TTP_TestingType
		{
			get { return this.strTTP_TestingType; }
			set { this.strTTP_TestingType = value; }
		}

		[XmlAttribute("TPD")]
		public string TPD_TestingPeriod
		{
			get { return this.strTPD_TestingPeriod; }
			set { this.strTPD_TestingPeriod = value; }
		}

		[XmlAttribute("RES")]
		public string RES_RescoreIndicator
		{
			get { return this.strRES_RescoreIndicator; }
			set { this.strRES_RescoreIndicator = value; }
		}
	}


	/// <summary>
	/// This class is a structure used to hold values of Key Item Count
	/// information slected by the OMR 500 operator.
	/// Please refer the XML Definitions Document for details.
	/// </summary>
	[XmlType("KIC")]
	public class KeyItemCountChange
	{
		private string strKNC_NextItemNumber;

		[XmlElement("KNC")]
		public string KNC_NextItemNumber
		{
			get { return this.strKNC_NextItemNumber; }
			set { this.strKNC_NextItemNumber = value; }
		}
	}

	/// <summary>
	/// This class is a structure used to hold values of Key Item data information
	/// slected by the OMR 500 operator.
	/// Please refer the XML Definitions Document for details.
	/// </summary>
	[XmlType("KID")]
	public class KeyItemData
	{
		private string strKVA_ValidAnswer;
		private string strKOV_OmrValues;

		[XmlElement("KVA")]
		public string KVA_ValidAnswer
		{
			get { return this.strKVA_ValidAnswer; }
			set { this.strKVA_ValidAnswer = value; }
		}

		[XmlElement("KOV")]
		public string KOV_OmrValues
		{
			get { return this.strKOV_OmrValues; }
			set { this.strKOV_OmrValues = value; }
		}
	}

	/// <summary>
	/// This class is a structure to handle Score Key Data Information according
	/// to the XML definitions document.
	/// </summary>
	[XmlType("SKD")]
	public class ScoreKeyData
	{
		private ScoreKeyHeader skhKeyHeader;
		private KeyItemCountChange kicKeyItemCountChange;
		private KeyItemData[] kidKeyItemData;
		
		[XmlElement("SKH")]
		public ScoreKeyHeader SKH_KeyHeader
		{
			set { this.skhKeyHeader = value; }
			get { return this.skhKeyHeader; }
		}

		[XmlElement("KIC")]
		public KeyItemCountChange KIC_KeyItemCountChange
		{
			set { this.kicKeyItemCountChange = value; }
			get { return this.kicKeyItemCountChange; }
		}

		/// <summary>
		/// Item order follows the order of the KID elements and is the only link between a key item
		/// and its position.
		/// </summary>
		[XmlElement("KID")]
		public KeyItemData[] KID_KeyItemData
		{
			set { this.kidKeyItemData = value; }
			get { return this.kidKeyItemData; }
		}
											
	}

	/// <summary>
	/// This class is a structure used to hold the Score Key Data header information
	/// slected by the OMR 500 operator.
	/// Please refer the XML Definitions Document for details.
	/// </summary>
	[XmlType("SKH")]
	public class ScoreKeyHeader
	{
		private string strTID_TestId;
		private string strTKV_Version;
		private string strKSS_SubjectiveScore;
		private string strKBF_BrokenLadderFront;
		private string strKBB_BrokenLadderBack;
		private string strKIT_ItemCount;
		private string strKIF_ItemCountFront;
		private string strKIB_ItemCountBack;

		[XmlAttribute("TID")]
		public string TID_TestId
		{
			get { return this.strTID_TestId; }
			set { this.strTID_TestId = value; }
		}
		
		[XmlAttribute("TKV")]
		public string TKV_Version
		{
			get { return this.strTKV_Version; }
			set { this.strTKV_Version = value; }
		}
		
		[XmlAttribute("KSS")]
		public string KSS_SubjectiveScore
		{
			get { return this.strKSS_SubjectiveScore; }
			set { this.strKSS_SubjectiveScore = value; }
		}
		
		[XmlAttribute("KBF")]
		public string KBF_BrokenLadderFront
		{
			get { return this.strKBF_BrokenLadderFront; }
			set { this.strKBF_BrokenLadderFront = value; }
		}
		
		[XmlAttribute("KBB")]
		public string KBB_BrokenLadderBack
		{
			get { return this.strKBB_BrokenLadderBack; }
			set { this.strKBB_BrokenLadderBack = value; }
		}
		
		[XmlAttribute("KIT")]
		public string KIT_ItemCount
		{
			get { return this.strKIT_ItemCount; }
			set { this.strKIT_ItemCount = value; }
		}

		[XmlAttribute("KIF")]
		public string KIF_ItemCountFront
		{
			get { return this.strKIF_ItemCountFront; }
			set { this.strKIF_ItemCountFront = value; }
		}

		[XmlAttribute("KIB")]
		public string KIB_ItemCountBack
		{
			get { return this.strKIB_ItemCountBack; }
			set { this.strKIB_ItemCountBack = value; }
		}
	}

	/// <summary>
	/// This class is a structure used to hold values of Student Data header information
	/// slected by the OMR 500 operator.
	/// Please refer the XML Definitions Document for details.
	/// </summary>
	[XmlType("SSH")]
	public class StudentDataHeader
	{
		private string strSIN_Id;
		private string strSTV_TestVersion;
		private string strSBF_TestBrokenLadderFront;
		private string strSBB_TestBrokenLadderBack;
		private string strSUN_TestNumber;
		private string strSOR_RosterOffset;
		private string strSMC_MultipleChoiceScore;
		private string strSSS_SubjectiveScore;
		private string strSTS_TotalScore;

		[XmlAttribute("SIN")]
		public string SIN_Id
		{
			get { return this.strSIN_Id; }
			set { this.strSIN_Id = value; }
		}

		[XmlAttribute("STV")]
		public string STV_TestVersion
		{
			get { return this.strSTV_TestVersion; }
			set { this.strSTV_TestVersion = value; }
		}

		[XmlAttribute("SBF")]
		public string SBF_TestBrokenLadderFront
		{
			get { return this.strSBF_TestBrokenLadderFront; }
			set { this.strSBF_TestBrokenLadderFront = value; }
		}

		[XmlAttribute("SBB")]
		public string SBB_TestBrokenLadderBack
		{
			get { return this.strSBB_TestBrokenLadderBack; }
			set { this.strSBB_TestBrokenLadderBack = value; }
		}

		[XmlAttribute("SUN")]
		public string SUN_TestNumber
		{
			get { return this.strSUN_TestNumber; }
			set { this.strSUN_TestNumber = value; }
		}
		
		[XmlAttribute("SOR")]
		public string SOR_RosterOffset
		{
			get { return this.strSOR_RosterOffset; }
			set { this.strSOR_RosterOffset = value; }
		}
		
		[XmlAttribute("SMC")]
		public string SMC_MultipleChoiceScore
		{
			get { return this.strSMC_MultipleChoiceScore; }
			set { this.strSMC_MultipleChoiceScore = value; }
		}
		
		[XmlAttribute("SSS")]
		public string SSS_SubjectiveScore
		{
			get { return this.strSSS_SubjectiveScore; }
			set { this.strSSS_SubjectiveScore = value; }
		}
		
		[XmlAttribute("STS")]
		public string STS_TotalScore
		{
			get { return this.strSTS_TotalScore; }
			set { this.strSTS_TotalScore = value; }
		}
	}

	
	/// <summary>
	/// This class is a structure used to hold values of Student Item data
	/// slected by the OMR 500 operator.
	/// Please refer the XML Definitions Document for details.
	/// </summary>
	[XmlType("SID")]
	public class StudentItemData
	{
		private string  strSVM;
		private string  strSOV;
		private ItemEvaluationResult enSIE;

		[XmlAttribute("SVM")]
		public string SVM_ItemValidAnswerMarks
		{
			get { return this.strSVM; }
			set { this.strSVM = value; }
		}

		[XmlAttribute("SOV")]
		public string SOV_ItemOmrValues
		{
			get { return this.strSOV; }
			set { this.strSOV = value; }
		}

		/// <summary>
		/// The enum is written as the member name, not its number. A value that no member of
		/// ItemEvaluationResult matches fails deserialization.
		/// </summary>
		[XmlAttribute("SIE")]
		public ItemEvaluationResult SIE_ItemEvaluation
		{
			get { return this.enSIE; }
			set { this.enSIE = value; }
		}
	}
	

	/// <summary>
	/// This class is a structure to handle Score Student Data Information according
	/// to the XML definitions document.
	/// </summary>
	[XmlType("SSD")]
	public class ScoreStudentData
	{
		private StudentDataHeader ssdStudentDataHeader;
		private List<StudentItemData> lstItemData = new List<StudentItemData>();
		
		[XmlElement("SSH")]
		public StudentDataHeader SSH_StudentDataHeader
		{
			set { this.ssdStudentDataHeader = value; }
			get { return this.ssdStudentDataHeader; }
		}

		[XmlElement("SID")]
		public StudentItemData[] SID_StudentItemData
		{
			// The list is rebuilt from the array, so later changes to the passed array are not
			// seen here. Null, as the serializer gives for a student without SID elements, makes
			// an empty list.
			set { this.lstItemData = new List<StudentItemData>(value ?? new StudentItemData[0]); }
			get { return this.lstItemData.ToArray(); }
		}

		/// <summary>
		/// Live view of the same list the SID array property reads. Add or remove items here, since
		/// the array property returns copies. Ignored by the serializer, so the XML has only the
		/// SID elements.
		/// </summary>
		[XmlIgnore]
		public List<StudentItemData> SID_StudentItemDataList
		{
			set { this.lstItemData = value; }
			get { return this.lstItemData; }
		}
	}
}
