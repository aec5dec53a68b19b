// Network, licence and host parts: the SN activation form, the IP/port form and the host's message parsing.
// Servers are the stand-in (stubs/LicenceServer, always refuses) on 127.0.0.1, on a free port, stopped by each test.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using JDSystem.ExternalMes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NetworkTests
{
	static int Port(TcpListener l) => ((IPEndPoint)l.LocalEndpoint).Port;

	[Fact]
	public void SN_MalformedInputRefusedByTheForm_WellFormedRefusedByTheServer_QuitQuits()
	{
		var srv = LicenceServer.Start("sn", 5390);   // the port the scene's client holds
		try
		{
			Lab.Boot("_SN_User_Setting_S");
			var client = Host.Find("gmeSNUserTCPClient");
			Lab.Run("wait 2", "input inputField_SN 12345", "input inputField_Email test@abc.com", "click buttonJH");
			Assert.Contains("gmeMessage [Text]: 请输入16位SN号码！", Host.Dump());
			Lab.Run("input inputField_SN 1234567890123456", "input inputField_Email bad-mail", "click buttonJH");
			Assert.Contains("gmeMessage [Text]: 请输入正确的邮箱地址！", Host.Dump());
			Assert.False(client.activeSelf);
			Lab.Run("input inputField_Email test@abc.com", "click buttonJH", "sleep 300", "wait 1", "sleep 300", "wait 2", "sleep 200");
		}
		finally { srv.Stop(); }
		Assert.Equal("Activation failed (4)", Host.Find("PanelUserSetting/textNotes").GetComponent<Text>().text);
		Assert.False(Lab3D.isUnlocked);
		// the client closes its socket on the refusal, which ends its receiving thread with a SocketException
		Assert.Equal(1, Host.ExceptionCount);
		Lab.Run("click ButtonQuit");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void IpPortForm_Ok_WritesConfig_AndReloadsTheScene()
	{
		var srv = LicenceServer.Start("net", 0);
		string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
		string cfg = Directory.CreateTempSubdirectory().FullName;
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", cfg); // = Environment.SpecialFolder.ApplicationData
		try
		{
			Lab.Boot("TcpClientForXWAndroid_S");
			Lab.Run("wait 2", "input UIPanelIPPortSetting/InputFieldIP 127.0.0.1", "input UIPanelIPPortSetting/InputFieldPort " + Port(srv));
			var form = Host.Find("UIPanelIPPortSetting");
			Lab.Run("click UIPanelIPPortSetting/ButtonOK");
			Assert.Equal("127.0.0.1\n" + Port(srv) + "\n", File.ReadAllText(cfg + "\\Config.ini")); // '\' joins: a file name on Linux
			Lab.Run("sleep 500", "wait 30");
			Assert.False(form);
			Assert.NotNull(Host.Find("Main Canvas/UIPanelIPPortSetting"));
		}
		finally { srv.Stop(); Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old); File.Delete(cfg + "\\Config.ini"); Directory.Delete(cfg, true); }
		// the client thread takes the greeting, then dies on the refusal: its key strPW is never set (ArgumentNullException)
		Assert.Equal(1, Host.ExceptionCount);
	}

	[Fact]
	public void HostMessage_FillsTheUserData_AndAMessageWithAnUnknownKeyIsDropped()
	{
		Lab.Boot("SceneMainCameraMain");
		Host.RunFrames(5);
		int calls = 0;
		_JDExternalMesMgr_S.GetExternalMes onCall = () => calls++;
		_JDExternalMesMgr_S.OnExternalCall += onCall;
		_JDExternalMesMgr_S.ParseExternalMes("ProgramName:Lab;LoginStuNumber:S01;ComFlag:1");
		_JDExternalMesMgr_S.ParseExternalMes("ProgramName:Other;Bogus:1");
		_JDExternalMesMgr_S.OnExternalCall -= onCall;
		Assert.Equal("Lab", _JDExternalMesMgr_S.SyName);
		Assert.Equal("S01", _JDExternalMesMgr_S.UserName);
		Assert.Equal("1", _JDExternalMesMgr_S.RuntimeMode);
		Assert.Equal(1, calls);
		Assert.Equal(0, Host.ExceptionCount);
	}
}
