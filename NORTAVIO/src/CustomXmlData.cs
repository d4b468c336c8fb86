using System;

namespace NORTAVIO
{
	/// <summary>
	/// This class is used to transfer none NORTAVIO specific information to the business access layer to be transferred as a meta data tag.
	/// </summary>
	public class CustomXmlData
	{
		/// <summary>
		/// The native data structure std::Custom_XmlData.
		/// </summary>
		internal Native_NORTAVIO_CustomXmlData internalCustomXmlData;


		/// <summary>
		/// Get the name of the program that has written the data.
		/// </summary>
		public String programName()
		{
			return internalCustomXmlData.m_programName;
		}

		/// <summary>
		/// Set the name of the program that has written the data.
		/// </summary>
		public void setProgramName(String programName)
		{
			internalCustomXmlData.m_programName = programName;
		}

		/// <summary>
		/// Get the version of the program that has written the data.
		/// </summary>
		public String programVersion()
		{
			return internalCustomXmlData.m_programVersion;
		}

		/// <summary>
		/// Set optional version of the program that has written the data.
		/// </summary>
		public void setProgramVersion(String programVersion)
		{
			internalCustomXmlData.m_programVersion = programVersion;
		}

		/// <summary>
		/// Get optional comment.
		/// </summary>
		public String comment()
		{
			return internalCustomXmlData.m_comment;
		}

		/// <summary>
		/// Set optional comment.
		/// </summary>
		public void setComment(String comment)
		{
			internalCustomXmlData.m_comment = comment;
		}


		/// <summary>
		/// Constructs all data as empty.
		/// </summary>
		public CustomXmlData()
		{
			this.clear();
		}

		/// <summary>
		/// Custom constructor with parameter for all data.
		/// </summary>
		public CustomXmlData(String programName, String programVersion, String comment)
		{
			this.setProgramName(programName);
			this.setProgramVersion(programVersion);
			this.setComment(comment);
		}

		/// <summary>
		/// Sets all data fields as empty.
		/// </summary>
		public void clear()
		{
			internalCustomXmlData.m_programName = "";
			internalCustomXmlData.m_programVersion = "";
			internalCustomXmlData.m_comment = "";
		}
	}
}
