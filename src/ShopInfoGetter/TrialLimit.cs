/*
 * Keeps a trial-use record in a hidden binary file, by default in the system folder, and decides
 * from it whether the program may still run. The file holds a 512-byte block, then six Int16 date
 * fields, then an Int64 checksum. The block carries a product tag at the start, license-key and
 * serial characters at fixed scattered offsets, the remaining-use count at byte 450, and random
 * filler elsewhere. LimitCheck is the entry point: it creates the file when absent, otherwise has
 * ReadDate load it into szDateReg, drs and the status flags, then returns a status code.
 * CheckVersion separately reads only the product tag.
 */
using System;
using System.Runtime.InteropServices; //カスタム構造体を利用するために必要（オブジェクト）
using System.IO; //ファイル書込のため必要
using System.Threading;  //2004/07/02スリープ対策

namespace ShopInfoGetter
{
	public class TrialLimit
	{
		//試用使用可否判断情報ファイル
		private String strInfoFile = "WebSigTbl.dll";
		/// <summary>
		/// Holds the full path once the constructor has run, so callers can find the file.
		/// </summary>
		public String strInfoFileName = "";
        
		//本日日付
		private DateTime TodayDateTime = new DateTime();
		//ファイルパリティ保持変数
		private bool nParity = true;
		//ライセンコピー保持変数
		private bool nLicenceKey = false;
		//利用期限保持変数
		private bool nDateTime = true;
		//利用残数
		private bool nRestCount = true;
		//利用制限状態保持変数
		private bool nTrialFlg = true;
		//利用制限モード時間型制限モードTrue/回数制限モードFalse
		private bool nTrialMode = false;
		//利用開始日時
		private DateTime dtS = new DateTime();
		//利用期限日時
		private DateTime dtE = new DateTime();
		//利用開始日時・期限の構造体
		public DateRegStruct drs = new DateRegStruct();
		//利用期限の取得または設定を行うプロパティ（true=利用可:false=期限切れ）
		public bool dtFlg = false;

		/// <summary>
		/// CheckVersion reads strProduct1.Length leading bytes and compares them with both tags;
		/// the two tags have the same length, so one read serves both.
		/// </summary>
		public string strProduct1 = "sigtblg1000";
		public string strProduct2 = "sigtblg2000";

		//利用者名
		private String strUserName = "Trialv";
		private	char[] szUserName = new char[128];
		//シリアルナンバー
		private String strSerialNo = "hogehogohake_o?";
		/// <summary>
		/// Filled by ReadDate with the 11 characters taken from the serial offsets.
		/// </summary>
		public String str_Pub_SerialNo = "";
		//ライセンスキー
		private String strLicenceKey = "haraherihorehare?!?";
		/// <summary>
		/// ReadDate rebuilds 19 characters from the key offsets and compares them with this value;
		/// a match clears the trial flag, so this string must stay 19 characters long.
		/// </summary>
		public String strLicenceKeyW = "licenseKey-ShopTabe";
		public String str_Pub_LicenceKey = "";
		//ライセンスチェック用出力日時構造
		private byte[] szDateReg = new byte[512];
		//利用期限（日数指定）
		private int nLimitDay = 20;
		//利用残数（回数指定）
		private int nLastCount = 20;
		//利用残数保持変数
		private int nNowLastCount = -1;

		/// <summary>
		/// With nTestFlg true the file name stays relative to the current directory; otherwise the
		/// system folder path is prefixed. The current time is captured once here, and ReadDate's
		/// expiry test uses this snapshot.
		/// </summary>
		public TrialLimit(bool nTestFlg,bool nTrialMode)
		{
			String strWorkSystemRoot = "";
			if (nTestFlg == false) 
			{
				strWorkSystemRoot	= Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\";
			}
			strInfoFile			= strWorkSystemRoot + strInfoFile;
			strInfoFileName		= strInfoFile;

			this.TodayDateTime		= DateTime.Now;
			this.nTrialMode			= nTrialMode;
		}
		
		//--------------
		//残数設定と取得
		//--------------

		//残数設定
		public void SetLastCount(int nCount)
		{
			// Sets the count that UserInfoFileCreate writes to byte 450; ReadDate keeps this value
			// instead of loading the stored one unless it is still below zero.
			this.nNowLastCount = nCount;
		}
		
		//残数取得
		public int GetLastCount()
		{
			return this.nNowLastCount;
		}

		//残数から指定数減らす
		public int SetLastCountOneDown(int nDownCnt)
		{
			// No lower bound is applied, yet UserInfoFileCreate stores the count through
			// Convert.ToByte, which accepts only 0 to 255.
			this.nNowLastCount = this.nNowLastCount - nDownCnt;
			return this.GetLastCount();
		}

		//------------------
		//利用情報ファイル等
		//------------------
		//利用者名・シリアルナンバー設定
		public void SetUserInfo(String UserName, String SerialNo,String LicenceKey)
		{
			this.strUserName	= UserName;
			// An empty serial leaves the previous one in place. A given serial is padded with
			// spaces so that the eleven serial offsets can always be indexed.
			if(SerialNo.Length > 0)
			{
				this.strSerialNo	= SerialNo;
				this.strSerialNo	+= "              ";
			}
			// An empty key is replaced with the default in UserInfoFileCreate. Any key shorter
			// than 19 characters makes the offset switch there throw IndexOutOfRangeException.
			this.strLicenceKey	= LicenceKey;
		}
        
		//情報ファイルが無い場合にファイルを作成する処理
		public bool UserInfoFileCreate()
		{
			FileStream fs;
			try
			{	
				// An existing file first has its attributes reset to normal. ReadDate then loads
				// its dates into drs, so the rewrite keeps the original period rather than
				// starting a new one.
				if(File.Exists(this.strInfoFile))
				{
					File.SetAttributes(strInfoFile,FileAttributes.Normal);
					ReadDate();
				}
				// Only SecurityException is handled here; any other failure to open the file
				// propagates to the caller.
				fs = new FileStream(strInfoFile, FileMode.Create);
			}
				
			catch(System.Security.SecurityException e)
			{
				return false;
			}

			BinaryWriter bw = new BinaryWriter(fs);

			if (strSerialNo.Length < 1)
			{
				strSerialNo = "hogehogohake_o?";
			}
			if (strLicenceKey.Length < 1)
			{
				strLicenceKey = "haraherihorehare?!?";
			}

			int baseVal = 10;
			// nYearS below 2 means no dates were loaded: either the struct default of 0, or the 1
			// placeholders in ReadDate. A new period then starts now and ends nLimitDay days
			// later, so with 20 a start on the 1st ends on the 21st.
			if(drs.nYearS < 2)
			{
				dtS = System.DateTime.Now;
				dtE = System.DateTime.Now;

				//2004/04/09 試用日数20に延長
				dtE = dtE.AddDays(nLimitDay);

				// Converting the number to text and back in base 10 gives the same value as a
				// short.
				this.drs.nDayE = Convert.ToInt16(dtE.Day.ToString(), baseVal);
				this.drs.nMonthE = Convert.ToInt16(dtE.Month.ToString(), baseVal);
				this.drs.nYearE = Convert.ToInt16(dtE.Year.ToString(), baseVal);

				this.drs.nDayS = Convert.ToInt16(dtS.Day.ToString(), baseVal);
				this.drs.nMonthS = Convert.ToInt16(dtS.Month.ToString(), baseVal);
				this.drs.nYearS = Convert.ToInt16(dtS.Year.ToString(), baseVal);
			}

			System.Random rndInt = new Random();

			//ファイルにライセンス情報を含んだ512バイトのバイナリ配列を生成する
			int nByteCount = szDateReg.GetLength(0);
			int nByteCount2;
			int nByteRegCnt = 0;
			int nByteRegCnt2 = 0;

			// The product tag's characters occupy bytes 0 to 10 of the block.
			nByteCount2 = strProduct2.Length;
			for (int cnt = 0; cnt < nByteCount2; cnt++)
			{
				char val1 = strProduct2[cnt];
				szDateReg[cnt]= Convert.ToByte(val1);
			}
			nByteRegCnt = nByteRegCnt + nByteCount2;
			// Each fixed offset below receives one key or serial character, and every other byte
			// receives random filler. These offsets and their order (40 before 35) must match the
			// reads in ReadDate.
			for (int cnt = nByteRegCnt; cnt < nByteCount; cnt++)
			{
				byte val;
				switch (cnt)
				{
					case 20:
						val = Convert.ToByte(this.strLicenceKey[0]);
						break;
					case 25:
						val = Convert.ToByte(this.strLicenceKey[1]);
						break;
					case 40:
						val = Convert.ToByte(this.strLicenceKey[2]);
						break;
					case 35:
						val = Convert.ToByte(this.strLicenceKey[3]);
						break;
					case 50:
						val = Convert.ToByte(this.strLicenceKey[4]);
						break;
					case 65:
						val = Convert.ToByte(this.strLicenceKey[5]);
						break;
					case 80:
						val = Convert.ToByte(this.strLicenceKey[6]);
						break;
					case 95:
						val = Convert.ToByte(this.strLicenceKey[7]);
						break;
					case 110:
						val = Convert.ToByte(this.strLicenceKey[8]);
						break;
					case 125:
						val = Convert.ToByte(this.strLicenceKey[9]);
						break;
					case 127:
						val = Convert.ToByte(this.strLicenceKey[10]);
						break;
					case 130:
						val = Convert.ToByte(this.strLicenceKey[11]);
						break;
					case 135:
						val = Convert.ToByte(this.strLicenceKey[12]);
						break;
					case 145:
						val = Convert.ToByte(this.strLicenceKey[13]);
						break;
					case 150:
						val = Convert.ToByte(this.strLicenceKey[14]);
						break;
					case 160:
						val = Convert.ToByte(this.strLicenceKey[15]);
						break;
					case 167:
						val = Convert.ToByte(this.strLicenceKey[16]);
						break;
					case 169:
						val = Convert.ToByte(this.strLicenceKey[17]);
						break;
					case 170:
						val = Convert.ToByte(this.strLicenceKey[18]);
						break;
					case 210:
						val = Convert.ToByte(this.strSerialNo[0]);
						break;
					case 213:
						val = Convert.ToByte(this.strSerialNo[1]);
						break;
					case 218:
						val = Convert.ToByte(this.strSerialNo[2]);
						break;
					case 220:
						val = Convert.ToByte(this.strSerialNo[3]);
						break;
					case 250:
						val = Convert.ToByte(this.strSerialNo[4]);
						break;
					case 275:
						val = Convert.ToByte(this.strSerialNo[5]);
						break;
					case 300:
						val = Convert.ToByte(this.strSerialNo[6]);
						break;
					case 325:
						val = Convert.ToByte(this.strSerialNo[7]);
						break;
					case 330:
						val = Convert.ToByte(this.strSerialNo[8]);
						break;
					case 340:
						val = Convert.ToByte(this.strSerialNo[9]);
						break;
					case 345:
						val = Convert.ToByte(this.strSerialNo[10]);
						break;
					default:
						// Random.Next excludes its upper bound, so filler bytes range from 0 to
						// 254.
						val = Convert.ToByte(rndInt.Next(0, 255).ToString(), 10);
						break;
				}
				this.szDateReg[cnt] = val;
			}
			// Written after the loop, so the count replaces whatever random byte was placed at
			// 450.
			this.szDateReg[450] = Convert.ToByte(this.nNowLastCount);
			//パリティチェック用バイナリ配列のキーを作るためのカウンタ
			long strBinSum = 0;
			
			// The checksum is the sum of all 512 bytes plus the six date numbers. ReadDate
			// recomputes it the same way, so a change to any byte or date no longer matches the
			// stored sum.
			for(int i = 0; i < nByteCount; i++)
			{
				strBinSum = strBinSum + this.szDateReg[i];
			}
			strBinSum = strBinSum + this.drs.nYearS;
			strBinSum = strBinSum + this.drs.nMonthS;
			strBinSum = strBinSum + this.drs.nDayS;
			strBinSum = strBinSum + this.drs.nYearE;
			strBinSum = strBinSum + this.drs.nMonthE;
			strBinSum = strBinSum + this.drs.nDayE;

			// Layout is 512 bytes, six Int16 values (start year, month, day, then end year, month,
			// day) and one Int64, 532 bytes in all; ReadDate reads in this exact order.
			bw.Write(szDateReg);
			bw.Write(this.drs.nYearS);
			bw.Write(this.drs.nMonthS);
			bw.Write(this.drs.nDayS);
			bw.Write(this.drs.nYearE);
			bw.Write(this.drs.nMonthE);
			bw.Write(this.drs.nDayE);
			bw.Write(strBinSum);

			bw.Close();
			fs.Close();

			//作成した日時と更新日時の書換え
			try
			{
				// The creation and last-write times are set to a fixed date and the file is
				// hidden; an IOException here is ignored and creation still counts as successful.
				FileInfo fInfo		= new FileInfo(strInfoFile);
				fInfo.LastWriteTime = new DateTime(2004, 04, 24);
				fInfo.CreationTime	= new DateTime(2004, 04, 24);
				fInfo.Refresh();
				File.SetAttributes(strInfoFile,FileAttributes.Hidden);
			}
			catch(System.IO.IOException IOe )
			{
				//"Input file not found."
			}
			nTrialFlg = true;
			
			return true;
		}

		/// <summary>
		/// Returns the days left, counting the end date itself, clamped to 0 through nLimitDay. The
		/// dates are OA day numbers rounded to the nearest integer. If the end is 5 days away and
		/// it is 09:00 now (fraction .375 rounds down), the result is 5 + 1 = 6. After noon, now
		/// rounds up a day and the result is 5.
		/// </summary>
		public int GetRestDay()
		{
			DateTime nws = System.DateTime.Now;
			int nCalc = 0;
			// Only ranges are checked, so a stored day 31 in a 30-day month still reaches the
			// DateTime constructor, which throws.
			if(this.drs.nYearE > 1 &&
				this.drs.nMonthE > 0 && this.drs.nMonthE < 13 &&
				this.drs.nDayE > 0 && this.drs.nDayE < 32)
			{
				System.DateTime nwe = new DateTime(
					(int)this.drs.nYearE,(int)this.drs.nMonthE,(int)this.drs.nDayE);

				nCalc = (Convert.ToInt32(nwe.ToOADate()) - Convert.ToInt32(nws.ToOADate())) + 1;

			}
			if(nCalc < 1) 
			{
				nCalc = 0;
			}
			if(nCalc >= (nLimitDay + 1))
			{
				nCalc = nLimitDay;
			}
			return nCalc;
		}

		//利用制限処理
		public int LimitCheck()
		{
//ファイルのリード
			bool nFlg =	true;
			FileStream fs = null;
			// Only FileNotFoundException is handled when opening; other open errors escape
			// LimitCheck, because this block sits outside the try below.
			if(File.Exists(this.strInfoFile))
			{
				try 
				{
					fs = new FileStream(this.strInfoFile, FileMode.Open);
				}
				catch(FileNotFoundException e)
				{
					//"Input file not found."
					nFlg	= false;
				}
			}
			else
			{
				nFlg		= false;
			}

			// Return codes: -1 creation failed, -2 the file could not be opened for reading, -3
			// date expired in time mode, -4 count used up in count mode, -6 checksum mismatch, 1
			// trial, 2 licensed. The mode test runs before the checksum test, so an expired file
			// with a bad checksum returns -3 or -4.
			try
			{
				//フラグ判断
				if(!nFlg)
				{
					// 利用情報ファイルを作る
					this.SetLastCount(this.nLastCount);
					// Empty values keep the defaults: the serial stays unchanged and the key is
					// restored inside UserInfoFileCreate.
					this.SetUserInfo("","","");
					if(!this.UserInfoFileCreate())
						return -1;
				}
				else
				{
					// Closed first because ReadDate opens the same file again with its own stream.
					fs.Close();

					//利用情報ファイルの読み込み
					if(!ReadDate())
						return -2;

					//終了日付データに不整合がある場合
					if(this.nTrialMode)
					{
						if(!nDateTime)
							return -3;
					}
					else
					{
						if(!nRestCount)
							return -4;
					}
					//製品バージョンに不整合がある場合
					if(!nParity)
						return -6;
				}
			}
			catch
			{
				// Any exception during creation or reading ends here. The file is deleted and 1 is
				// returned, so a later call finds no file and creates a new one.
				if(fs != null)
					fs.Close();
				// 利用情報ファイルをクローズしてから削除する
				try
				{
					if(File.Exists(this.strInfoFile))
					{
						File.SetAttributes(strInfoFile,FileAttributes.Normal);
						Thread.Sleep(1);	//2004/07/02 スリープ対策
						File.Delete(this.strInfoFile);
						Thread.Sleep(1);	//2004/07/02 スリープ対策
					}
				}
				catch
				{
					return 1;
				}
				return 1; //コンバータの基本作成条件
			}

			//コンバータの現在のステータス
			if(nTrialFlg)
				return 1;
			else
				return 2;
		}

		/// <summary>
		/// Returns the license state from ReadDate or creation, not the time/count mode chosen in
		/// the constructor.
		/// </summary>
		public bool GetTrialMode()
		{
			return this.nTrialFlg;
		}

		//2004/04/09 試用日数から残日数に
		private bool ReadDate()
		{
			// Only a missing file gives false. A file shorter than 532 bytes makes the ReadInt16
			// or ReadInt64 calls throw, and invalid stored dates make the DateTime constructor
			// throw; LimitCheck's catch handles both.
			FileStream fs;
			try 
			{
				fs = new FileStream(strInfoFile, FileMode.Open);
			}
			catch(FileNotFoundException e)
			{
				//"Input file not found."
				return false;
			}
			BinaryReader br = 
				new BinaryReader(fs);
			int nByteCount = this.szDateReg.GetLength(0);
			br.Read(this.szDateReg, 0, nByteCount);
			
			//製品名を取得
			string szCreSigTblG = "";
			int nChrCount = strProduct2.Length;
			szCreSigTblG = "";
			for (int cnt = 0; cnt < nChrCount; cnt++)
			{
				szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[cnt]);
			}
			
			//ライセンスキーを取得
			szCreSigTblG = "";
			// The key is read back from the same offsets, in the same order, that
			// UserInfoFileCreate used to write it.
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[20]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[25]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[40]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[35]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[50]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[65]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[80]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[95]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[110]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[125]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[127]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[130]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[135]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[145]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[150]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[160]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[167]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[169]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[170]);

			if(szCreSigTblG.CompareTo(this.strLicenceKeyW) == 0)
			{
				this.str_Pub_LicenceKey = szCreSigTblG;
				this.nLicenceKey = true;
			}
			else
			{
				this.str_Pub_LicenceKey = "";
				this.nLicenceKey = false;
			}

			//シリアルキーを取得
			szCreSigTblG = "";
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[210]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[213]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[218]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[220]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[250]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[275]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[300]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[325]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[330]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[340]);
			szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[345]);
			this.str_Pub_SerialNo = szCreSigTblG;

			// A matching key turns trial mode off; the later date and count checks then pass
			// without testing anything.
			if(this.nLicenceKey)
				this.nTrialFlg = false;
			else
				this.nTrialFlg = true;

			//残数が保存値を超えていた場合は、FIRSTから始める
			if(this.nNowLastCount < 0)	//2004/04/09 試用日数から残日数に
				this.nNowLastCount = this.szDateReg[450];

			// Just before this, a count still at -1 was loaded from byte 450. These placeholder
			// dates are overwritten by the reads below. If a read throws first, nYearS stays at 1,
			// which UserInfoFileCreate treats as having no dates.
			this.drs.nYearS = 1;
			this.drs.nMonthS = 1;
			this.drs.nDayS = 1;
			this.drs.nYearE = 1;
			this.drs.nMonthE = 1;
			this.drs.nDayE = 1;

			this.drs.nYearS = br.ReadInt16();
			this.drs.nMonthS = br.ReadInt16();
			this.drs.nDayS = br.ReadInt16();

			this.drs.nYearE = br.ReadInt16();
			this.drs.nMonthE = br.ReadInt16();
			this.drs.nDayE = br.ReadInt16();

			// The stored end date is built at midnight and compared with the full current time
			// below. On the end date itself at 10:00, midnight is earlier than now, so the period
			// is already treated as expired.
			System.DateTime endDate = new DateTime((int)this.drs.nYearE, 
				(int)this.drs.nMonthE, (int)this.drs.nDayE);
			
			if(this.nTrialFlg)
			{
				if(this.nTrialMode)
				{
					if(endDate >= this.TodayDateTime)
						nDateTime = true;
					else
						nDateTime = false;
				}
				else
				{
					// In count mode the program may still run while at least one use remains.
					if(this.nNowLastCount > 0)
						nRestCount = true;
					else
						nRestCount = false;
				}
			}
			else
			{
				nDateTime = true;
				nRestCount = true;
			}

			//パリティチェック用バイナリ配列のキーを作るためのカウンタ
			long strBinNewSum = 0;

			// Recomputes the sum exactly as UserInfoFileCreate built it and compares it with the
			// Int64 that follows the dates.
			for(int i = 0; i < nByteCount; i++)
			{
				strBinNewSum = strBinNewSum + this.szDateReg[i];
			}

			strBinNewSum = strBinNewSum + this.drs.nYearS;
			strBinNewSum = strBinNewSum + this.drs.nMonthS;
			strBinNewSum = strBinNewSum + this.drs.nDayS;
			strBinNewSum = strBinNewSum + this.drs.nYearE;
			strBinNewSum = strBinNewSum + this.drs.nMonthE;
			strBinNewSum = strBinNewSum + this.drs.nDayE;

			long lngPariti = br.ReadInt64();
			if(strBinNewSum == lngPariti)
				nParity = true;
			else
				nParity = false;

			br.Close();
			fs.Close();
			return true;			
		}
		
		//利用を許可するか判断
		public int CheckVersion()
		{
			//フラグ判断
			FileStream fs;
			try 
			{
				fs = new FileStream(this.strInfoFile, FileMode.Open);
			}
			catch(FileNotFoundException e)
			{
				//"Input file not found."
				return 0; //通常版
			}
			BinaryReader br = new BinaryReader(fs);
			int nByteCount = this.szDateReg.GetLength(0);
			br.Read(this.szDateReg, 0, nByteCount);
			
			//製品名を取得
			string szCreSigTblG = "";
			int nChrCount = strProduct1.Length;
			for (int cnt = 0; cnt < nChrCount; cnt++)
			{
				szCreSigTblG = szCreSigTblG + Convert.ToChar(this.szDateReg[cnt]);
			}
			int retVal = 0;
			if(szCreSigTblG.CompareTo(this.strProduct1) == 0)
				retVal	= 1;
			else if (szCreSigTblG.CompareTo(this.strProduct2) == 0)
				retVal	= 2;

			br.Close();
			fs.Close();
			return retVal;
		}

		//構造体//利用期間の構造体
		public struct DateRegStruct
		{
			/// <summary>
			/// The file order comes from the explicit BinaryWriter calls, not from the order of
			/// these fields.
			/// </summary>
			public short nYearS;
			public short nMonthS;
			public short nDayS;
			public short nYearE;
			public short nMonthE;
			public short nDayE;
			/// <summary>
			/// Copies the year, month and day of each date into shorts through a base-10 text round
			/// trip.
			/// </summary>
			public DateRegStruct(DateTime dtS,DateTime dtE)
			{
				int baseVal = 10;
				this.nYearS  = Convert.ToInt16(dtS.Year.ToString() , baseVal);
				this.nMonthS = Convert.ToInt16(dtS.Month.ToString() , baseVal);
				this.nDayS   = Convert.ToInt16(dtS.Day.ToString() , baseVal);
				this.nYearE  = Convert.ToInt16(dtE.Year.ToString() , baseVal);
				this.nMonthE = Convert.ToInt16(dtE.Month.ToString() , baseVal);
				this.nDayE   = Convert.ToInt16(dtE.Day.ToString() , baseVal);
			}
		}

	}
}
