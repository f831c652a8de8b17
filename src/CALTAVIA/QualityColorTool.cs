/*
 * Wraps text in color tags chosen by item quality 1 to 7 from a color list set through
 * SetQualityColorStrings. It also maps those qualities to localized full and short names.
 */
using System;
namespace CALTAVIA
{
	public static class QualityColorTool
	{
		static string[] qualityHtmlColors;
		
		public static string GetColoredStrFromLocaleAndQuality(string local, Int32 quality)
		{
			if (qualityHtmlColors != null)
			{
				// An out-of-range quality logs a warning and returns the plain localized text;
				// e.g. quality 3 uses qualityHtmlColors[2] and yields "[color]text[-]".
				if (quality < 1 || quality > 7)
				{
					LogMan.Warning("@策划童鞋们，我们的品质的有效值是 1~7，"+ quality + "不是一个有效的值, " + local);
					return Locale.L(local);
				}
				else
				{
					return "["+ qualityHtmlColors[quality-1] + "]" + Locale.L(local) + "[-]";
				}
			}
			else
			{
				return Locale.L(local);
			}
			
		}
		
		public static string GetColoredStrFromQuality(this string str, Int32 quality)
		{
			// Takes text that is already localized and returns it unchanged, with no warning, for
			// empty text, a bad quality or an unset color list.
			if(string.IsNullOrEmpty(str) || quality<1 || quality > 7 || qualityHtmlColors == null)
			{
				return str;
			}
			else
				return "[" + qualityHtmlColors[quality-1] + "]" + str + "[-]";
		}
		
		public static void SetQualityColorStrings(string[] colors)
		{
			// The array is stored as given; it needs at least seven entries, or quality 7 indexes
			// past its end.
			qualityHtmlColors = colors;
		}
		
		public static string GetQualityName(int quality)
		{
			switch(quality)
			{
			case 1:
				return Locale.L("ui.common.quality.white");
			case 2:
				return Locale.L("ui.common.quality.green");
			case 3:
				return Locale.L("ui.common.quality.blue");
			case 4:
				return Locale.L("ui.common.quality.purple");
			case 5:
				return Locale.L("ui.common.quality.orange");
			case 6:
				return Locale.L("ui.common.quality.red");
			case 7:
				return Locale.L("ui.common.quality.golden");
			// Any value outside 1 to 7 yields an empty string instead of a locale lookup.
			default:
				return string.Empty;
			}
		}
		
		public static string GetQualityShortName(int quality)
		{
			switch(quality)
			{
			case 1:
				return Locale.L("ui.common.quality.short.white");
			case 2:
				return Locale.L("ui.common.quality.short.green");
			case 3:
				return Locale.L("ui.common.quality.short.blue");
			case 4:
				return Locale.L("ui.common.quality.short.purple");
			case 5:
				return Locale.L("ui.common.quality.short.orange");
			case 6:
				return Locale.L("ui.common.quality.short.red");
			case 7:
				return Locale.L("ui.common.quality.short.golden");
			default:
				return string.Empty;
			}
		}
		
	}
}
