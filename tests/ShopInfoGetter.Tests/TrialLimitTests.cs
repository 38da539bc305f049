/*
 * Tests TrialLimit against its info file in the working folder. Each test starts with the file
 * removed, lets LimitCheck create it, and rewrites it with UserInfoFileCreate. A fresh instance
 * then reads it back to check counts, days, expiry and changed-file handling.
 */
using System;
using System.IO;
using ShopInfoGetter;
using Xunit;

namespace ShopInfoGetter.Tests
{
	//情報ファイルは作業フォルダの WebSigTbl.dll：同じファイルを使うので1クラスに置き順に実行する
	public class TrialLimitTests
	{
		private const String strInfoFile = "WebSigTbl.dll";

		public TrialLimitTests()
		{
			if (File.Exists(strInfoFile))
			{
				// Delete fails on a read-only file, so the attribute is reset first.
				File.SetAttributes(strInfoFile, FileAttributes.Normal);
				File.Delete(strInfoFile);
			}
		}

		[Fact]
		public void CountModeCountsUsesDownAndRunsOut()
		{
			TrialLimit trial = new TrialLimit(true, false);
			// CheckVersion gives 0 before any check and 2 once LimitCheck has created the file.
			Assert.Equal(0, trial.CheckVersion());
			Assert.Equal(1, trial.LimitCheck());
			Assert.True(File.Exists(strInfoFile));
			Assert.Equal(20, trial.GetLastCount());
			Assert.True(trial.GetTrialMode());
			Assert.Equal(2, trial.CheckVersion());

			trial.SetLastCountOneDown(1);
			Assert.True(trial.UserInfoFileCreate());
			TrialLimit next = new TrialLimit(true, false);
			Assert.Equal(1, next.LimitCheck());
			Assert.Equal(19, next.GetLastCount());

			next.SetLastCount(0);
			next.UserInfoFileCreate();
			// With zero uses left, the next check fails with -4.
			Assert.Equal(-4, new TrialLimit(true, false).LimitCheck());
		}

		[Fact]
		public void DateModeGivesDaysLeftAndExpires()
		{
			TrialLimit trial = new TrialLimit(true, true);
			Assert.Equal(1, trial.LimitCheck());
			Assert.Equal(20, trial.GetRestDay());

			File.Delete(strInfoFile);
			TrialLimit expired = new TrialLimit(true, true);
			expired.SetLastCount(20);
			// Dates 30 and 10 days in the past make the next check fail with -3 and report zero
			// days left.
			expired.drs = new TrialLimit.DateRegStruct(DateTime.Now.AddDays(-30), DateTime.Now.AddDays(-10));
			expired.UserInfoFileCreate();
			TrialLimit next = new TrialLimit(true, true);
			Assert.Equal(-3, next.LimitCheck());
			Assert.Equal(0, next.GetRestDay());
		}

		[Fact]
		public void ChangedFileFailsParityAndShortFileIsDeleted()
		{
			new TrialLimit(true, false).LimitCheck();
			File.SetAttributes(strInfoFile, FileAttributes.Normal);
			byte[] data = File.ReadAllBytes(strInfoFile);
			// Flipping one bit of byte 12 makes the next read fail with -6.
			data[12] ^= 1;
			File.WriteAllBytes(strInfoFile, data);
			Assert.Equal(-6, new TrialLimit(true, false).LimitCheck());

			// A 100-byte file is deleted and treated as a fresh start, so the check returns 1.
			File.WriteAllBytes(strInfoFile, new byte[100]);
			Assert.Equal(1, new TrialLimit(true, false).LimitCheck());
			Assert.False(File.Exists(strInfoFile));
		}

		[Fact]
		public void WrongLicenceKeyKeepsTrialAndRecordsSerial()
		{
			TrialLimit trial = new TrialLimit(true, false);
			trial.LimitCheck();
			trial.SetUserInfo("User", "SN-12345-67890", "wrong-licence-key!!");
			trial.UserInfoFileCreate();

			TrialLimit next = new TrialLimit(true, false);
			Assert.Equal(1, next.LimitCheck());
			// The serial is kept only to 11 characters, and the wrong key is stored as empty, so
			// trial mode stays on.
			Assert.Equal("SN-12345-67", next.str_Pub_SerialNo);
			Assert.Equal("", next.str_Pub_LicenceKey);
			Assert.True(next.GetTrialMode());
		}
	}
}
