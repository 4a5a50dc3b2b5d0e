/*
 * Holds the in-memory settings model. DataSetApp builds one fixed set of objects, each starting
 * from its field defaults: 16 channel records, one system-function record, 25 power records, 13
 * sql records and one Dat1846Info record. Every class here is a plain property bag; values pass
 * straight through getters and setters with no validation or cross-field logic. The only shared
 * state is DataChnInfo.counts, a static counter. The DataSetApp constructor zeroes it before
 * building the channel array, so channel IDs come out as "1" through "16", and any DataChnInfo
 * created elsewhere advances the same counter.
 */
using System;
using System.Xml.Serialization;

namespace RalnoNix.Data
{
	/// <summary>
	/// Right after construction every array slot holds a fresh object, so dataChannel[0..15],
	/// dataPowerInfor[0..24] and dataSqlInfor[0..12] can be indexed directly.
	/// </summary>
	public class DataSetApp
	{
		/// <summary>
		/// The constructor builds these sixteen entries literally; the length equals
		/// MAX_CHANNEL_NUM but is not derived from it, so changing the constant alone does not
		/// resize the array.
		/// </summary>
		public DataChnInfo[] dataChannel = null;
		public DataSysFunc dataSysFunc = null;
		/// <summary>
		/// Holds 25 entries, all starting with zero power values.
		/// </summary>
		public DatPowInfo[] dataPowerInfor = null;
		/// <summary>
		/// Holds 13 entries, each starting at 16 for both narrow and wide.
		/// </summary>
		public DatSqlInfo[] dataSqlInfor = null;
		public Dat1846Info data1846S = null;
		public const Int32 MAX_CHANNEL_NUM = 16;
		/// <summary>
		/// Plain public bounds, 8000000 apart; no setter in this file consults them.
		/// </summary>
		public const Int32 theMaxFreq = 48000000;
		public const Int32 theMinFreq = 40000000;
		
		public DataSetApp()
		{
			// Must run before the array below, because each DataChnInfo constructor increments
			// this static counter and takes the new value as its ID; without the reset, a second
			// DataSetApp would number its channels 17 to 32.
			DataChnInfo.counts = 0;
			dataChannel = new DataChnInfo[]{ new DataChnInfo(), new DataChnInfo(), new DataChnInfo(), new DataChnInfo(),
			                                new DataChnInfo(), new DataChnInfo(), new DataChnInfo(), new DataChnInfo(),
					                        new DataChnInfo(), new DataChnInfo(), new DataChnInfo(), new DataChnInfo(),
					                        new DataChnInfo(), new DataChnInfo(), new DataChnInfo(), new DataChnInfo()
			};

            dataSysFunc = new DataSysFunc();
			dataPowerInfor = new DatPowInfo[]{ new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),
			                                  new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),
					                          new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),
					                          new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),
					                          new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),
					                          new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),  new DatPowInfo(),
					                          new DatPowInfo()
			};
            dataSqlInfor = new DatSqlInfo[] { new DatSqlInfo(), new DatSqlInfo(), new DatSqlInfo(), new DatSqlInfo(),
                                              new DatSqlInfo(), new DatSqlInfo(), new DatSqlInfo(), new DatSqlInfo(),
                                              new DatSqlInfo(), new DatSqlInfo(), new DatSqlInfo(), new DatSqlInfo(),
                                              new DatSqlInfo()};
            data1846S = new Dat1846Info();
		}
	}
	
	
	/// <summary>
	/// Each new instance takes the next value of the shared static counter as its ChannelID, so IDs
	/// follow creation order rather than array position unless the counter is reset first.
	/// </summary>
	public class DataChnInfo 
	{
		private String channelID = "";
		private String rxFreq = "";
		private String txFreq = "";
		/// <summary>
		/// Both tone settings start as the text "OFF".
		/// </summary>
		private String rxCtsDcs = "OFF";
		private String txCtsDcs = "OFF";
        /// <summary>
        /// Channel defaults are power mode 1, bandWide 0, scanAdd 1, busyLock 1 and jmpfreq 0; no
        /// setter limits any of them to a range.
        /// </summary>
        private Int32 powerMode = 1;
        private Int32 bandWide = 0;
        private Int32 scanAdd = 1;
        private Int32 busyLock = 1;
        private Int32 jmpfreq = 0;

		/// <summary>
		/// Shared by all instances, it holds the last ID handed out, or 0 when none has been handed
		/// out since the last reset.
		/// </summary>
		public static Int32 counts = 0;
		
		public DataChnInfo()
		{
			// Increment first, then format: with counts at 0 the first channel gets "1", not "0".
			counts ++;			
		    ChannelID = counts.ToString();
		}
	public String ChannelID{
			get{
				return channelID;
			}
			set{
				channelID = value;
			}
		}
	
	/// <summary>
	/// Stored as text with no parsing or format check; any string, including null, is kept as
	/// given.
	/// </summary>
	public String RxFreq{
			get{
				return rxFreq;
			}
			set{
				rxFreq = value; 
		}
        }

    public String TxFreq{
			get{
				return txFreq;
			}
			set{
				txFreq = value; 
			}
		}
    public String RxCtsDcs
    {
        get
        {
            return rxCtsDcs;
        }
        set
        {
            rxCtsDcs = value;
        }
    }

    public String TxCtsDcs
    {
        get
        {
            return txCtsDcs;
        }
        set
        {
            txCtsDcs = value;
        }
    }

    public Int32 PowerMode
	{
		get{
			return powerMode;
		}
		set{
			powerMode = value;
		}
	}
	
	public Int32 BandWide
	{
	    get{
			return bandWide;
		}
		set{
			bandWide = value;
		}
	}
	
    public Int32 ScanAdd 
	{ 
	    get{
			return scanAdd;
		}
		set{
			scanAdd = value;
		}
	}
    public Int32 BusyLock 
	{ 
	    get{
			return busyLock;
		}
		set{
			busyLock = value;
		}
	}
	
	public Int32 Jmpfreq
	{
	    get{
	    	return jmpfreq;
	    }
	    set{
	    	jmpfreq = value;
	    }
	}
	
	}
	
	/// <summary>
	/// DataSetApp holds one instance of this for device-wide settings; every property is a direct
	/// get/set over its field with no range checks.
	/// </summary>
	public class DataSysFunc 
	{ 
		private Int32 sql = 5;
		private Int32 sidekey = 1;
		private Int32 toT = 5;
		private Int32 scansw = 0;
		private Int32 voicesw = 1;
		private Int32 voicesel = 1;
		private Int32 rxemerg = 0;
		private Int32 voxsw = 0;
		private Int32 voxgain = 1;
		private Int32 voxrxdis = 0;
		private Int32 beep = 1;
		private Int32 save = 1;
		private Int32 hightxdis = 1;
		private Int32 lowtxdis = 1;
		/// <summary>
		/// Separate from Dat1846Info.Jmpcode, which starts at 0 while this one starts at 1; setting
		/// one does not change the other.
		/// </summary>
		private Int32 jmpcode = 1;
		private String pwd = "";
		/// <summary>
		/// Starts with a non-empty default, unlike pwd; the two password fields are independent of
		/// each other.
		/// </summary>
		private String superpwd = "super"; 
		private String device = "";
		private String user = "";
		public Int32 Sql{
			get{
				return sql;
			}
			set{
				sql= value;
			}
		}
	public Int32 Sidekey{
			get{
				return sidekey;
			}
			set{
				sidekey= value;
			}
		}
	public Int32 ToT{
			get{
				return toT;
			}
			set{
				toT= value;
			}
		}
	public Int32 Scansw{
			get{
				return scansw;
			}
			set{
				scansw= value;
			}
		}
		
		public Int32 Voicesw{
			get{
				return voicesw;
			}
			set{
				voicesw= value;
			}
		}
		
		public Int32 Voicesel{
			get{
				return voicesel;
			}
			set{
				voicesel= value;
			}
		}
		public Int32 Rxemerg{
			get{
				return rxemerg;
			}
			set{
				rxemerg= value;
			}
		}
		public Int32 Voxsw{
			get{
				return voxsw;
			}
			set{
				voxsw= value;
			}
		}
		public Int32 Voxgain{
			get{
				return voxgain;
			}
			set{
				voxgain= value;
			}
		}

        public Int32 Voxrxdis
		{
			get{
				return voxrxdis;
			}
			set{
				voxrxdis= value;
			}
		}
		
		public Int32 Beep{
			get{
				return beep;
			}
			set{
				beep= value;
			}
		}
		
		public Int32 Save{
			get{
				return save;
			}
			set{
				save= value;
			}
		}
		public Int32 Hightxdis{
			get{
				return hightxdis;
			}
			set{
				hightxdis= value;
			}
		}
		
		public Int32 Lowtxdis{
			get{
				return lowtxdis;
			}
			set{
				lowtxdis= value;
			}
		}
		
		public Int32 Jmpcode{
			get{
				return jmpcode;
			}
			set{
				jmpcode= value;
			}
		}
		
		public String Pwd{
			get{
				return pwd;
			}
			set{
				pwd= value;
			}
		}
		public String SuperPwd{
			get{
				return superpwd;
			}
			set{
				superpwd= value;
			}
		}
		public String Device{
			get{
				return device;
			}
			set{
				device= value;
			}
		}
		public String User{
			get{
				return user;
			}
			set{
				user= value;
			}
		}
	}
	
	/// <summary>
	/// Four independent integer values per entry, all starting at 0; DataSetApp keeps 25 of these.
	/// </summary>
	public class DatPowInfo 
	{ 
		private Int32 low3Pow = 0;
		private Int32 high3Pow = 0;
		private Int32 low4Pow = 0;
		private Int32 high4Pow = 0;
		public Int32 Low3Pow
		{
			get{
				return low3Pow;
			}
			set{
				low3Pow= value;
			}
		}
		
	public Int32 High3Pow{
			get{
				return high3Pow;
			}
			set{
				high3Pow= value;
			}
		}
	
	public Int32 Low4Pow{
			get{
				return low4Pow;
			}
			set{
				low4Pow= value;
			}
		}
	
	public Int32 High4Pow{
			get{
				return high4Pow;
			}
			set{
				high4Pow= value;
			}
		}
	}
	
	/// <summary>
	/// [Serializable] marks only this class and Dat1846Info for runtime formatter serialization;
	/// DataChnInfo, DataSysFunc and DatPowInfo carry no such attribute.
	/// </summary>
	[Serializable]
	public class DatSqlInfo
	{
		private Int32 sql1Narrow = 16;
		private Int32 sql1Wide = 16;
		public Int32 Sql1Narrow
		{
			get{
				return sql1Narrow;
			}
			set{
				sql1Narrow= value;
			}
		}
		
	public Int32 Sql1Wide{
			get{
				return sql1Wide;
			}
			set{
				sql1Wide= value;
			}
		}
	
	}
	
	/// <summary>
	/// Holds a single block of tuning values; most settings come in W and N pairs that start equal
	/// and are stored independently.
	/// </summary>
	[Serializable]
	public class Dat1846Info
	{
		private Int32 micAna = 16;
		private Int32 micDig = 45;
		private Int32 micTune = 8;
		private Int32 txPow = 8;
		private Int32 mixFreqW = 47;
		private Int32 mixFreqN = 47;
		private Int32 ctcssW = 13;
		private Int32 ctcssN = 13;
		private Int32 dcsW = 13;
		private Int32 dcsN = 13;
		private Int32 dtmfCode = 45;
		private Int32 voiCode = 15;
		private Int32 volumn = 255;
		
		/// <summary>
		/// Reached only through SetVoxLvVal and GetVoxLvVal, so valid indexes are 0 to 8. By
		/// default indexes 0 to 4 hold 0 and indexes 5 to 8 hold 5, 6, 7 and 8.
		/// </summary>
		private Int32[] voxLvVal = {0,0,0,0,0,5,6,7,8};

		/// <summary>
		/// These twelve values and the two below them start at zero, unlike the nonzero defaults
		/// above.
		/// </summary>
		private Int32 noise1HW = 0;
		private Int32 noise1LW = 0;
		private Int32 noise2HW = 0;
		private Int32 noise2LW = 0;
		private Int32 rssi3HW = 0;
		private Int32 rssi3LW = 0;
		private Int32 noise1HN = 0;
		private Int32 noise1LN = 0;
		private Int32 noise2HN = 0;
		private Int32 noise2LN = 0;
		private Int32 rssi3HN = 0;
		private Int32 rssi3LN = 0;
		private Int32 freqerr = 0;
		private Int32 jmpcode = 0;
		
		public Int32 MicAna
		{
			get{
				return micAna;
			}
			set{
				micAna= value;
			}
		}
	
	public Int32 MicDig{
			get{
				return micDig;
			}
			set{
				micDig= value;
			}
		}
	
	public Int32 MicTune{
			get{
				return micTune;
			}
			set{
				micTune= value;
			}
		}
	
	public Int32 TxPow{
			get{
				return txPow;
			}
			set{
				txPow= value;
			}
		}
	
	public Int32 MixFreqW{
			get{
				return mixFreqW;
			}
			set{
				mixFreqW= value;
			}
		}
	public Int32 MixFreqN{
			get{
				return mixFreqN;
			}
			set{
				mixFreqN= value;
			}
		}
	
	public Int32 CtcssW{
			get{
				return ctcssW;
			}
			set{
				ctcssW= value;
			}
		}
	public Int32 CtcssN{
			get{
				return ctcssN;
			}
			set{
				ctcssN= value;
			}
		}
	public Int32 DcsW{
			get{
				return dcsW;
			}
			set{
				dcsW= value;
			}
		}
	public Int32 DcsN{
			get{
				return dcsN;
			}
			set{
				dcsN= value;
			}
		}
	
	public Int32 DtmfCode{
			get{
				return dtmfCode;
			}
			set{
				dtmfCode= value;
			}
		}
	
	public Int32 VoiCode{
			get{
				return voiCode;
			}
			set{
				voiCode= value;
			}
		}
    public Int32 Volumn
	{
		get{
			return volumn;
		}
		set{
			volumn= value;
		}
	}
	
	public Int32 Noise1HW{
			get{
				return noise1HW;
			}
			set{
				noise1HW= value;
			}
		}
	
 	public Int32 Noise1LW{
			get{
				return noise1LW;
			}
			set{
				noise1LW= value;
			}
		}
	
 	public Int32 Noise2HW{
			get{
				return noise2HW;
			}
			set{
				noise2HW= value;
			}
		}
	
 	public Int32 Noise2LW{
			get{
				return noise2LW;
			}
			set{
				noise2LW= value;
			}
		}
	
 	public Int32 Rssi3HW{
			get{
				return rssi3HW;
			}
			set{
				rssi3HW= value;
			}
		}
	
 	public Int32 Rssi3LW{
			get{
				return rssi3LW;
			}
			set{
				rssi3LW= value;
			}
		}
	
 	public Int32 Noise1HN{
			get{
				return noise1HN;
			}
			set{
				noise1HN= value;
			}
		}
	
 	public Int32 Noise1LN{
			get{
				return noise1LN;
			}
			set{
				noise1LN= value;
			}
		}
	
 	public Int32 Noise2HN{
			get{
				return noise2HN;
			}
			set{
				noise2HN= value;
			}
		}
	
 	public Int32 Noise2LN{
			get{
				return noise2LN;
			}
			set{
				noise2LN= value;
			}
		}
	
 	public Int32 Rssi3HN{
			get{
				return rssi3HN;
			}
			set{
				rssi3HN= value;
			}
		}
	
 	public Int32 Rssi3LN{
			get{
				return rssi3LN;
			}
			set{
				rssi3LN= value;
			}
		}
	
 	/// <summary>
 	/// Writes in place with no bounds check of its own; an index outside 0..8 throws
 	/// IndexOutOfRangeException and leaves the array unchanged. For example, SetVoxLvVal(2, 3)
 	/// makes GetVoxLvVal(2) return 3.
 	/// </summary>
 	public void SetVoxLvVal(Int32 Idx,Int32 val)
	{
		voxLvVal[Idx]=val;
	}
	
 	/// <summary>
 	/// Returns the stored level; with the defaults, GetVoxLvVal(6) gives 6 and GetVoxLvVal(3) gives
 	/// 0.
 	/// </summary>
 	public Int32 GetVoxLvVal(Int32 Idx)
	{
		return voxLvVal[Idx];
	}
	
 	/// <summary>
 	/// Starts at 0 and, being Int32, also takes negative values; no sign or range rule applies.
 	/// </summary>
 	public Int32 Freqerr{
			get{
				return freqerr;
			}
			set{
				freqerr= value;
			}
		}
 	public Int32 Jmpcode{
			get{
				return jmpcode;
			}
			set{
				jmpcode= value;
			}
		}

	}
}
