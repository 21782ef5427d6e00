using System;
using System.Text;
using System.Data;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Xsl.Runtime;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.ComponentModel;

namespace App.Licensing {
internal sealed partial class LicenseArchive
{
	internal sealed partial class ConfigLoader
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ApplyConfiguration(ConfigSource source)
		{
			LicenseSection xmlDoc1 = source.GetDocument().GetSection(StringTable.LookupTable.GetString(44308));
			AppFlag1=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44344)));
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44512)) != null)AppFlag2 = bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44512)));
				else AppFlag2 = false;
			}
			catch
			{
				AppFlag2 = false;
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44544)) != null)AppFlag3 = bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44544)));
				else AppFlag3 = false;
			}
			catch
			{
				AppFlag3 = false;
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44406)) != null)AppFlag4 = bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44406)));
				else AppFlag4 = true;
			}
			catch
			{
				AppFlag4 = true;
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44462)) != null)AppFlag5 = bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44462)));
				else AppFlag5 = false;
			}
			catch
			{
				AppFlag5 = false;
			}
			SplashPath="";
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44620)) != null)AppText1 = xmlDoc1.GetValue(StringTable.LookupTable.GetString(44620));
				else AppText1 = "";
			}
			catch
			{
				AppText1 = "";
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44640)) != null)HelpPath = xmlDoc1.GetValue(StringTable.LookupTable.GetString(44640));
				else HelpPath = "";
			}
			catch
			{
				HelpPath = "";
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44660)) != null)AppText2 = xmlDoc1.GetValue(StringTable.LookupTable.GetString(44660));
				else AppText2 = "";
			}
			catch
			{
				AppText2 = "";
			}
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44836))!=null)AppFlag6=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44836)));
			else AppFlag6=false;
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44878))!=null)AppFlag7=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44878)));
			else AppFlag7=false;
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44918)) != null)AppFlag8 = bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44918)));
				else AppFlag8 = true;
			}
			catch {}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44962)) != null)AppFlag9 = bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(44962)));
				else AppFlag9 = false;
			}
			catch {}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45000)) != null)AppFlag10 = bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45000)));
				else AppFlag10 = false;
			}
			catch
			{
				AppFlag10 = false;
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45074)) != null)AppFlag11 = bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45074)));
				else AppFlag11 = true;
			}
			catch {}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45124)) != null)AppFlag12 = bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45124)));
				else AppFlag12 = false;
			}
			catch {
				AppFlag12 = false;
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45162)) != null)AppFlag13 = bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45162)));
				else AppFlag13 = true;
			}
			catch
			{
				AppFlag13 = true;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45208)) != null)AppFlag14=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45208)));
				else AppFlag14=false;
			}
			catch
			{
				AppFlag14=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45244)) != null)AppFlag15=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45244)));
				else AppFlag15=false;
			}
			catch
			{
				AppFlag15=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45282)) != null)AppFlag16=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45282)));
				else AppFlag16=false;
			}
			catch
			{
				AppFlag16=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45328)) != null)AppFlag17=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45328)));
				else AppFlag17=false;
			}
			catch
			{
				AppFlag17=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45366)) != null)AppFlag18=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45366)));
				else AppFlag18=false;
			}
			catch
			{
				AppFlag18=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45402)) != null)AppFlag19=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45402)));
				else AppFlag19=false;
			}
			catch
			{
				AppFlag19=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45444)) != null)AppFlag20=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45444)));
				else AppFlag20=false;
			}
			catch
			{
				AppFlag20=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45482)) != null)AppFlag21=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45482)));
				else AppFlag21=false;
			}
			catch
			{
				AppFlag21=false;
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45526)) != null)AppFlag22=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45526)));
				else AppFlag22=false;
			}
			catch
			{
				AppFlag22=false;
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45558)) != null)AppFlag23=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45558)));
				else AppFlag23=true;
			}
			catch
			{
				AppFlag23=true;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45590)) != null)AppFlag24=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45590)));
				else AppFlag24=true;
			}
			catch
			{
				AppFlag24=true;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45666)) != null)AppFlag25=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45666)));
				else AppFlag25=false;
			}
			catch
			{
				AppFlag25=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45730)) != null)AppFlag26=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45730)));
				else AppFlag26=false;
			}
			catch
			{
				AppFlag26=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45780)) != null)AppFlag27=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45780)));
				else AppFlag27=false;
			}
			catch
			{
				AppFlag27=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45844)) != null)AppFlag28=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45844)));
				else AppFlag28=false;
			}
			catch
			{
				AppFlag28=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45908)) != null)AppFlag29=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45908)));
				else AppFlag29=false;
			}
			catch
			{
				AppFlag29=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45978)) != null)AppFlag30=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(45978)));
				else AppFlag30=false;
			}
			catch
			{
				AppFlag30=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46036)) != null)AppFlag31=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46036)));
				else AppFlag31=true;
			}
			catch
			{
				AppFlag31=true;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46082)) != null)AppFlag32=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46082)));
				else AppFlag32=false;
			}
			catch
			{
				AppFlag32=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46150)) != null)AppNumber1=System.Convert.ToInt32(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46150)));
				else AppNumber1=9;
			}
			catch
			{
				AppNumber1=9;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46230))!=null)AppFlag33=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46230)));
				else AppFlag33=false;
			}
			catch
			{
				AppFlag33=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46326))!=null)AppFlag34=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46326)));
				else AppFlag34=false;
			}
			catch {
				AppFlag34=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46412)) != null)AppFlag35=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46412)));
				else AppFlag35=true;
			}
			catch
			{
				AppFlag35=true;
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46464)) != null)AppFlag36=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46464)));
				else AppFlag36=true;
			}
			catch
			{
			}
			try {
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46516)) != null)AppFlag37=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46516)));
				else AppFlag37=true;
			}
			catch
			{
			}
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46722))!=null)AppFlag38=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(46722)));
			else AppFlag38=true;
			AppText3=xmlDoc1.GetValue(StringTable.LookupTable.GetString(46814));
			AppText4=xmlDoc1.GetValue(StringTable.LookupTable.GetString(46884));
			SourcePath=xmlDoc1.GetValue(StringTable.LookupTable.GetString(46964));
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47004)) != null)AppText5=xmlDoc1.GetValue(StringTable.LookupTable.GetString(47004));
				else AppText5="";
			}
			catch
			{
				AppText5="";
			}
			try
			{
				AppText6=xmlDoc1.GetValue(StringTable.LookupTable.GetString(46938));
				if(AppText6==null)AppText6="";
			}
			catch
			{
				AppText6="";
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47400)) != null)AppText7=xmlDoc1.GetValue(StringTable.LookupTable.GetString(47400));
				else AppText7="";
			}
			catch
			{
				AppText7="";
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47428)) != null)AppText8=xmlDoc1.GetValue(StringTable.LookupTable.GetString(47428));
				else AppText8=StringTable.LookupTable.GetString(42046);
			}
			catch
			{
				AppText8=StringTable.LookupTable.GetString(42046);
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47462)) != null)AppText9=xmlDoc1.GetValue(StringTable.LookupTable.GetString(47462));
				else AppText9=StringTable.LookupTable.GetString(42150);
			}
			catch
			{
				AppText9=StringTable.LookupTable.GetString(42150);
			}
			AppText10=xmlDoc1.GetValue(StringTable.LookupTable.GetString(47044));
			try
			{
				EulaPath=xmlDoc1.GetValue(StringTable.LookupTable.GetString(47112));
				if(EulaPath==null)EulaPath="";
			}
			catch
			{
				EulaPath="";
			}
			try
			{
				AppText11=xmlDoc1.GetValue(StringTable.LookupTable.GetString(47162));
				if(AppText11==null)AppText11="";
			}
			catch
			{
				AppText11="";
			}
			AppFlag39=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47236)));
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47296))!=null && xmlDoc1.GetValue(StringTable.LookupTable.GetString(47296)).Length>0)AppFlag40=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47296)));
			Key.Load(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47336)));
			AppText12=xmlDoc1.GetValue(StringTable.LookupTable.GetString(47358));
			string rawAttributes = xmlDoc1.GetValue(StringTable.LookupTable.GetString(47550));
			string anh=(rawAttributes);
			string[] sp = anh.Split(new char[]{'|'});
			for(int i=0;i<sp.Length/2;i++)
			{
				Attributes.Add(sp[i*2].Replace(StringTable.LookupTable.GetString(47506), StringTable.LookupTable.GetString(47500)).Replace(StringTable.LookupTable.GetString(47522), StringTable.LookupTable.GetString(40968)), sp[i*2+1].Replace(StringTable.LookupTable.GetString(47506), StringTable.LookupTable.GetString(47500)).Replace(StringTable.LookupTable.GetString(47522), StringTable.LookupTable.GetString(40968)));
			}
			AppFlag41=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47608)));
			xmlDoc1=source.GetDocument().GetSection(StringTable.LookupTable.GetString(47672));
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49190)) != null)LicenseFlag1=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49190)));
				else LicenseFlag1=true;
			}
			catch
			{
				LicenseFlag1=true;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49264)) != null)LicenseText1=xmlDoc1.GetValue(StringTable.LookupTable.GetString(49264));
			}
			catch
			{
				LicenseText1="";
			}
			LicenseFlag2=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47702)));
			LicenseFlag3=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47906)));
			LicenseFlag4=LicenseFlag3;
			LicenseFlag5=LicenseFlag3;
			LicenseFlag6=LicenseFlag3;
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48036)) != null)LicenseFlag4=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48036)));
				else LicenseFlag4=LicenseFlag3;
			}
			catch
			{
				LicenseFlag4=LicenseFlag3;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47752)) != null)LicenseFlag7=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47752)));
				else LicenseFlag7=true;
			}
			catch
			{
				LicenseFlag7=true;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48100)) != null)LicenseFlag5=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48100)));
				else LicenseFlag5=LicenseFlag3;
			}
			catch
			{
				LicenseFlag5=LicenseFlag3;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47968)) != null)LicenseFlag6=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47968)));
				else LicenseFlag6=LicenseFlag3;
			}
			catch
			{
				LicenseFlag6=LicenseFlag3;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48166)) != null)LicenseFlag8=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48166)));
				else LicenseFlag8=true;
			}
			catch
			{
				LicenseFlag8=true;
			}
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47802))!=null)LicenseFlag9=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47802)));
			else LicenseFlag9=true;
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47854)) != null)LicenseFlag10=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(47854)));
				else LicenseFlag10=true;
			}
			catch
			{
				LicenseFlag10=true;
			}
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48510))!=null)LicenseFlag11=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48510)));
			else LicenseFlag11=false;
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48252))!=null)LicenseFlag11=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48252)));
			else LicenseFlag11=false;
			LicenseFlag12=false;
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49564))!=null)IsFullVersion=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49564)));
			else IsFullVersion=false;
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49768))!=null)IsActivated=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49768)));
			else IsActivated=false;
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49614))!=null)IsUpgradable=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49614)));
			else IsUpgradable=false;
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49668))!=null)Evaluation=(License.EvaluationType)System.Enum.Parse(typeof(License.EvaluationType), xmlDoc1.GetValue(StringTable.LookupTable.GetString(49668)));
			}
			catch
			{
			}
			LicenseFlag13=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48612)));
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48354))!=null)IsRegistered=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48354)));
				else IsRegistered=false;
			}
			catch
			{
				IsRegistered=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48392)) != null)IsExpired=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48392)));
				else IsExpired=true;
			}
			catch
			{
				IsExpired=true;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48430)) != null)IsNetworkEnabled=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48430)));
				else IsNetworkEnabled=true;
			}
			catch
			{
				IsNetworkEnabled=true;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48472)) != null)IsLocked=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48472)));
				else IsLocked=true;
			}
			catch
			{
				IsLocked=true;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48660)) != null)LicenseFlag14=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48660)));
				else LicenseFlag14=false;
			}
			catch
			{
				LicenseFlag14=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48716)) != null)LicenseFlag15=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48716)));
				else LicenseFlag15=false;
			}
			catch
			{
				LicenseFlag15=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49350)) != null)IsDemo=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49350)));
				else IsDemo=false;
			}
			catch
			{
				IsDemo=false;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49412)) != null)IsSigned=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49412)));
				else IsSigned=true;
			}
			catch
			{
				IsSigned=true;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49484)) != null)LicenseFlag16=bool.Parse(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49484)));
				else LicenseFlag16=false;
			}
			catch
			{
				LicenseFlag16=false;
			}
			if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48790))==StringTable.LookupTable.GetString(50758))EvaluationMode=License.EvaluationType.Trial_Days;
			else EvaluationMode=License.EvaluationType.Runtime_Minutes;
			EvaluationLength=System.Convert.ToInt32(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48834)));
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49718))!=null)LicenseCount=System.Convert.ToInt32(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49718)));
			}
			catch
			{
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48878))!=null)LicenseNumber1=System.Convert.ToInt32(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48878)));
			}
			catch
			{
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48920))!=null)LicenseNumber2=System.Convert.ToInt32(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48920)));
			}
			catch
			{
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48972))!=null)LicenseNumber3=System.Convert.ToInt32(xmlDoc1.GetValue(StringTable.LookupTable.GetString(48972)));
				else LicenseNumber3=-1;
			}
			catch
			{
				LicenseNumber3=-1;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49040))!=null)MaxUsers=System.Convert.ToInt32(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49040)));
			}
			catch
			{
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49088))!=null)ExpireDays=System.Convert.ToInt32(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49088)));
			}
			catch
			{
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49146)) != null)
				{
					string year = xmlDoc1.GetValue(StringTable.LookupTable.GetString(49146)).Substring(0, 4);
					string month = xmlDoc1.GetValue(StringTable.LookupTable.GetString(49146)).Substring(4, 2);
					string day = xmlDoc1.GetValue(StringTable.LookupTable.GetString(49146)).Substring(6, 2);
					LicenseDate = new System.DateTime(System.Convert.ToInt32(year), System.Convert.ToInt32(month), System.Convert.ToInt32(day));
				}
			}
			catch
			{
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(49832))!=null)
				{
					string issuedYear = xmlDoc1.GetValue(StringTable.LookupTable.GetString(49832)).Substring(0, 4);
					string issuedMonth = xmlDoc1.GetValue(StringTable.LookupTable.GetString(49832)).Substring(4, 2);
					string issuedDay = xmlDoc1.GetValue(StringTable.LookupTable.GetString(49832)).Substring(6, 2);
					IssuedDate = new System.DateTime(System.Convert.ToInt32(issuedYear), System.Convert.ToInt32(issuedMonth), System.Convert.ToInt32(issuedDay));
				}
			}
			catch
			{
			}
			xmlDoc1=source.GetDocument().GetSection(StringTable.LookupTable.GetString(49882));
			InfoText1=xmlDoc1.GetValue(StringTable.LookupTable.GetString(49900));
			try
			{
				Comment=xmlDoc1.GetValue(StringTable.LookupTable.GetString(50468));
				if(Comment==null)Comment=StringTable.LookupTable.GetString(44256);
			}
			catch
			{
				Comment=StringTable.LookupTable.GetString(44256);
			}
			try
			{
				InfoText2=xmlDoc1.GetValue(StringTable.LookupTable.GetString(49934));
				if(InfoText2==null)InfoText2="";
			}
			catch
			{
				InfoText2="";
			}
			InfoText3=xmlDoc1.GetValue(StringTable.LookupTable.GetString(49976));
			InfoText4=xmlDoc1.GetValue(StringTable.LookupTable.GetString(50026));
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(50066)).ToString().Length>0)
				{
					InfoText5=xmlDoc1.GetValue(StringTable.LookupTable.GetString(50066));
				}
			}
			catch
			{
			}
			InfoText6=xmlDoc1.GetValue(StringTable.LookupTable.GetString(50188));
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(50240)).ToString().Length>0)
				{
					InfoText7=xmlDoc1.GetValue(StringTable.LookupTable.GetString(50240));
				}
			}
			catch
			{
				InfoText7=InfoText6;
			}
			try
			{
				if(xmlDoc1.GetValue(StringTable.LookupTable.GetString(50288)).ToString().Length>0)
				{
					InfoText8=xmlDoc1.GetValue(StringTable.LookupTable.GetString(50288));
				}
			}
			catch
			{
			}
			DecodedText1=LicenseArchive.TextDecoder.Decode(xmlDoc1.GetValue(StringTable.LookupTable.GetString(50352)));
			DecodedText2=LicenseArchive.TextDecoder.Decode(xmlDoc1.GetValue(StringTable.LookupTable.GetString(50412)));
		}
	}

}
}
