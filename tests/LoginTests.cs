/*
 * Drives the server, login, new-account and find-password screens through Play and Host as a
 * player would. Each test starts a fresh game in its own save folder, issues click, type and wait
 * commands, and checks the panels, the scene and DataManager's accounts. Pop-up messages are read
 * from the output of the "show" command, where they appear in quotes. Host.At returns null for a
 * panel that has not been created yet.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The server and account screens, from the start, as a player uses them.</summary>
public class LoginTests
{
    private const string Login = "Canvas/RegisterPanel/Bg/";
    private const string NewReg = "Canvas/NewRegPanel/Bg/";

    [Fact]
    public void StartShowsTheServerPanel()
    {
        Play.Start();
        Assert.Contains("SelectServerPanel", Host.Show());
    }

    [Fact]
    public void EnteringNeedsAServerThenLoadsMain()
    {
        Play.Start();
        // With no server chosen, entering keeps the server panel up and never creates the load
        // panel.
        Play.Do("click Canvas/SelectServerPanel/Bg/EnterIntoBtn");
        Assert.True(Host.At("Canvas/SelectServerPanel").activeSelf);
        Assert.Null(Host.At("Canvas/LoadPanel"));

        Play.Do("click Canvas/SelectServerPanel/Bg/SelectBtn", "click Canvas/SelectPanel/Bg/Scroll View/Viewport/Content/1");
        Assert.Equal("二区 夏雨", Play.Text("Canvas/SelectServerPanel/Bg/NameText"));
        Assert.False(Host.At("Canvas/SelectPanel").activeSelf);

        Play.Do("click Canvas/SelectServerPanel/Bg/EnterIntoBtn", "wait 0.5");
        Assert.False(Host.At("Canvas/SelectServerPanel").activeSelf);
        // Half a second in, the load text reads a percentage such as "45%". With the sign trimmed
        // it must lie between 10 and 90, so loading is under way but not finished.
        int percent = int.Parse(Play.Text("Canvas/LoadPanel/Bg/Text").TrimEnd('%'));
        Assert.InRange(percent, 10, 90);
        Play.Do("wait 3");
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.False(Host.At("Canvas/LoadPanel").activeSelf);
        Assert.True(Host.At("Canvas/RegisterPanel").activeInHierarchy);
    }

    [Fact]
    public void LoginRefusesEmptyFieldsAndWrongPairsThenListsTheSlots()
    {
        Play.Start();
        Play.ToLogin();
        // Quick enter and then back creates the device account, so acc[0] exists. Its password is
        // the same string as its account, which the successful login below relies on.
        Play.Do("click " + Login + "EnterBtn", "click Canvas/ArchivePanel/Bg/BackBtn");
        string device = DataManager._Instance.acc[0].Account;
        // Each step fills one more field: empty account, then no password, then a wrong one. Each
        // gets its own message and no slot panel.
        Assert.Contains("\"请输入账号\"", Play.Do("click " + Login + "RegisterBtn", "show"));
        Assert.Contains("\"请输入密码\"", Play.Do("type " + Login + "AccountInput " + device, "click " + Login + "RegisterBtn", "show"));
        Assert.Contains("\"账号或密码错误\"", Play.Do("type " + Login + "PasswordInput wrong", "click " + Login + "RegisterBtn", "show"));
        Assert.False(Host.At("Canvas/ArchivePanel").activeSelf);

        Play.Do("type " + Login + "PasswordInput " + device, "click " + Login + "RegisterBtn");
        Assert.Same(DataManager._Instance.acc[0], DataManager._Instance.Curret);
        Assert.False(Host.At("Canvas/RegisterPanel").activeSelf);
        // The right pair makes acc[0] current and lists three slots, of which index 2 still shows
        // 空存档.
        Assert.Equal(3, Host.At("Canvas/ArchivePanel/Bg/Scroll View/Viewport/Content").transform.childCount);
        Assert.Equal("空存档", Play.Text("Canvas/ArchivePanel/Bg/Scroll View/Viewport/Content/2/Text"));
    }

    [Fact]
    public void QuickEnterMakesTheDeviceAccountOnceAndSavesIt()
    {
        string folder = Play.Start();
        Play.ToLogin();
        Play.Do("click " + Login + "EnterBtn");
        AcctonModel made = DataManager._Instance.Curret;
        Assert.Equal(UiManager._Instance.DeviceId, made.Account);
        Assert.Equal(new[] { 1, 2, 3 }, made.AcctonData.ConvertAll(d => d.Id).ToArray());
        Assert.Contains(made.Account, File.ReadAllText(Path.Combine(folder, "Accout.txt")));
        Assert.True(Host.At("Canvas/ArchivePanel").activeInHierarchy);

        // A second quick enter finds the saved device account instead of adding one, so the list
        // still has a single entry and Curret is the same object.
        Play.Do("click Canvas/ArchivePanel/Bg/BackBtn", "click " + Login + "EnterBtn");
        Assert.Single(DataManager._Instance.acc);
        Assert.Same(made, DataManager._Instance.Curret);
    }

    [Fact]
    public void NewAccountChecksEachFieldThenRegistersOnce()
    {
        Play.Start();
        Play.ToLogin();
        Play.Do("click " + Login + "NewRegBtn");
        // The sequence fixes the order of the checks: a code request needs a phone, and
        // registering then needs the code, a password, matching passwords and the agreement
        // toggle.
        Assert.Contains("\"请输入手机号\"", Play.Do("click " + NewReg + "GetBtn", "show"));
        Assert.Contains("\"验证码已发送\"", Play.Do("type " + NewReg + "CellphoneInput 13900000001", "click " + NewReg + "GetBtn", "show"));
        Assert.Contains("\"请输入验证码\"", Play.Do("click " + NewReg + "RegisterBtn", "show"));
        // Only EnterPasswordInput is filled here, yet the password message appears, so that check
        // reads PasswordInput.
        Assert.Contains("\"请输入密码\"", Play.Do("type " + NewReg + "VerifyInput 1234", "type " + NewReg + "EnterPasswordInput pw", "click " + NewReg + "RegisterBtn", "show"));
        Assert.Contains("\"两次输入的密码不一致\"", Play.Do("type " + NewReg + "PasswordInput px", "click " + NewReg + "RegisterBtn", "show"));
        Assert.Contains("\"请先同意用户协议\"", Play.Do("type " + NewReg + "PasswordInput pw", "type " + NewReg + "EnterPasswordInput pw", "click " + NewReg + "RegisterBtn", "show"));
        Assert.Contains("\"注册成功\"", Play.Do("click " + NewReg + "AgreementToggle", "click " + NewReg + "RegisterBtn", "show"));
        // Registering the same phone again is refused. No device account was made in this test, so
        // the registered one is the only account, with three slots.
        Assert.Contains("\"该账号已被注册\"", Play.Do("click " + NewReg + "RegisterBtn", "show"));
        Assert.Single(DataManager._Instance.acc);
        Assert.Equal(3, DataManager._Instance.acc[0].AcctonData.Count);

        Play.Do("click " + NewReg + "BackBtn");
        Assert.False(Host.At("Canvas/NewRegPanel").activeSelf);
        Play.Do("type " + Login + "AccountInput 13900000001", "type " + Login + "PasswordInput pw", "click " + Login + "RegisterBtn");
        Assert.Equal("13900000001", DataManager._Instance.Curret.Account);
    }

    [Fact]
    public void FindPasswordSendsThenNeedsBothFieldsForTheNextStep()
    {
        Play.Start();
        Play.ToLogin();
        Play.Do("click " + Login + "FindBtn");
        Assert.Contains("\"请输入手机号\"", Play.Do("click Canvas/FindPanel/Bg/Send", "show"));
        Play.Do("type Canvas/FindPanel/Bg/CellphoneInput 13900000001", "click Canvas/FindPanel/Bg/Send");
        Assert.Equal("重新发送", Play.Text("Canvas/FindPanel/Bg/Send/Text"));
        Assert.Contains("\"验证码已发送，请注意查收\"", Host.Show());
        Play.Do("click Canvas/FindPanel/Bg/NextStepBtn");
        // Without a code, next step does nothing and the new-password panel is never created.
        Assert.Null(Host.At("Canvas/NewPasswrodPanel"));
        Play.Do("type Canvas/FindPanel/Bg/VerificationCodeInput 1234", "click Canvas/FindPanel/Bg/NextStepBtn");
        Play.Do("click Canvas/NewPasswrodPanel/Bg/EnterBtn");
        // Confirming with both new-password fields empty keeps the panel open, while two equal
        // entries close it.
        Assert.True(Host.At("Canvas/NewPasswrodPanel").activeSelf);
        Play.Do("type Canvas/NewPasswrodPanel/Bg/NewPasswordInput a", "type Canvas/NewPasswrodPanel/Bg/EnterPasswordInput a", "click Canvas/NewPasswrodPanel/Bg/EnterBtn");
        Assert.False(Host.At("Canvas/NewPasswrodPanel").activeSelf);
    }

    [Fact]
    public void TheSendButtonDeliversTheLoginCommandOrLogsThatItCouldNot()
    {
        Play.Start();
        Play.ToLogin();
        // Port 0 lets the system pick a free loopback port. Once the listener stops nothing
        // accepts there, so the first send fails and the game's log line lands in Play.Log.
        System.Net.Sockets.TcpListener server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        server.Start();
        UiManager._Instance.NetworkSocketManager.Port = ((System.Net.IPEndPoint)server.LocalEndpoint).Port;
        server.Stop();
        Play.Do("click " + Login + "SendBtn");
        Assert.Contains("发送失败", Play.Log.ToString());

        // Listening again on that port lets the second send connect. Pending shows a waiting
        // connection, and its first line is the login command as JSON.
        server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, UiManager._Instance.NetworkSocketManager.Port);
        server.Start();
        Play.Do("click " + Login + "SendBtn");
        Assert.True(server.Pending());
        using StreamReader reader = new StreamReader(server.AcceptTcpClient().GetStream());
        Assert.Equal("{\"id\":1,\"account\":\"abcd\"}", reader.ReadLine());
        server.Stop();
    }
}
