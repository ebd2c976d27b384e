/*
 * Checks that Config keeps its settings in daocportal.ini across a save and a reload, that missing
 * or unparsable keys fall back to fixed defaults, and how FavoriteServer relates to a
 * "portal.favorite" file in the working directory. Every test starts by rewriting or deleting the
 * ini and calling Config.Load, because Config is static and shared.
 */
using System.Drawing;
using System.IO;
using DAoCPortal.Helpers;
using Xunit;

namespace Tests
{
	public class ConfigTests
	{
		private static readonly string File_Ini = Support.GetFile("daocportal.ini");

		/// <summary>
		/// Writes the given text as the whole ini and reloads Config from it; the empty default
		/// gives an all-defaults state. Other test classes use this too.
		/// </summary>
		internal static void Reset(string ini = "")
		{
			File.WriteAllText(File_Ini, ini);
			Config.Load();
		}

		[Fact]
		public void SettingsSurviveSaveAndLoad()
		{
			Reset("[client]\n1=/games/one\nactive=1\n\n[misc]\nautoupdate=False\n");
			Assert.Equal("/games/one", Config.ActiveClient);
			Assert.False(Config.AutoUpdate);

			Config.SetClientPath(2, "/games/two");
			Config.ActiveClientID = 2;
			Config.ProxyEnabled = true;
			Config.ProxyIP = "127.0.0.1";
			Config.ColorIBG = Color.FromArgb(255, 1, 2, 3);
			Config.Save();
			Assert.Contains("enabled=True", File.ReadAllText(File_Ini));

			// Reloads from the text that Save wrote, so the asserts below prove that each value
			// survived a full round trip.
			Reset(File.ReadAllText(File_Ini));
			Assert.Equal("/games/two", Config.ActiveClient);
			Assert.Equal("/games/one", Config.GetClientPath(1));
			Assert.True(Config.ProxyEnabled);
			Assert.Equal("127.0.0.1", Config.ProxyIP);
			Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), Config.ColorIBG.ToArgb());
			Assert.False(Config.AutoUpdate);
		}

		[Fact]
		public void MissingKeysGiveTheDefaults()
		{
			File.Delete(File_Ini);
			Config.Load();

			Assert.Equal("", Config.ProxyIP);
			Assert.Equal("", Config.ActiveClient);
			Assert.Equal(1, Config.ActiveClientID);
			Assert.False(Config.ProxyEnabled);
			Assert.True(Config.AutoUpdate);
			Assert.Equal("Minimize", Config.AfterConnectMode);
			Assert.Equal(Color.AliceBlue, Config.ColorSPA);
			Assert.Equal(Color.LightSteelBlue, Config.ColorSPB);
			Assert.Equal(Color.OrangeRed, Config.ColorIST);

			// a value that is not a number falls back as well
			Reset("[colors]\nien=green\n[client]\nactive=x\n");
			// The colour name "green" is read as Color.Green, while the non-numeric "active=x"
			// gives the default client ID of 1.
			Assert.Equal(Color.Green, Config.ColorIEN);
			Assert.Equal(1, Config.ActiveClientID);
		}

		[Fact]
		public void FavoriteServerComesFromTheIniThenPortalFavorite()
		{
			Reset();
			File.Delete("portal.favorite");
			Assert.Equal(-1, Config.FavoriteServer);

			File.WriteAllText("portal.favorite", "12");
			try
			{
				Assert.Equal(12, Config.FavoriteServer);

				// Assigning the value does not rewrite portal.favorite: the getter then returns 7
				// while the file still holds "12".
				Config.FavoriteServer = 7;
				Assert.Equal(7, Config.FavoriteServer);
				Assert.Equal("12", File.ReadAllText("portal.favorite"));
			}
			finally
			{
				// Deleted in finally because the file sits in the working directory and would
				// change FavoriteServer in other tests.
				File.Delete("portal.favorite");
			}
		}
	}
}
