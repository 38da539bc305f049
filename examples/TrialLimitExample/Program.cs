/*
 * Runs one trial check, prints what it reports, and in count mode records one use by lowering the
 * stored count and rewriting the info file.
 */
using System;
using ShopInfoGetter;

namespace TrialLimitExample
{
	//試用制限の使い方：引数 days で日数制限、無しで回数制限
	class Program
	{
		static void Main(string[] args)
		{
			// The first argument "days" selects date limiting; any other or no argument selects
			// use counting.
			bool nTrialMode = args.Length > 0 && args[0] == "days";
			TrialLimit trial = new TrialLimit(true, nTrialMode);
			int nResult = trial.LimitCheck();

			Console.WriteLine("LimitCheck: " + nResult);
			Console.WriteLine("trial: " + trial.GetTrialMode());
			Console.WriteLine("uses left: " + trial.GetLastCount());
			Console.WriteLine("days left: " + trial.GetRestDay());
			Console.WriteLine("version: " + trial.CheckVersion());

			//回数制限モードでは利用を1回数えて保存する
			if (!nTrialMode && nResult == 1)
			{
				// Only a passing check (1) uses up a count, and the lowered count is kept only
				// once UserInfoFileCreate writes it.
				trial.SetLastCountOneDown(1);
				trial.UserInfoFileCreate();
			}
		}
	}
}
