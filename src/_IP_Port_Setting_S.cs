/*
 * Lets the user edit the address and port held on a TcpClient_S component. Start fills the two
 * input fields from it. OK writes them back, calls InitSocket, saves both values as two lines of
 * Config.ini in the application-data folder and flags a reload. Update waits until 0.3 s of real
 * time has passed after OK, then destroys this object and reloads the active scene by name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// 设置连接的IP地址和端口号脚本
/// </summary>
public class _IP_Port_Setting_S : MonoBehaviour {

    public GameObject gmeTcpClient;
    public InputField InputFieldIP;
    public InputField InputFieldPort;

    bool isButtonOKClick = false;
    float fTime = 0;

    /// <summary>
    /// Start是Unity的初始化方法，这个方法只执行“一次”。
    /// </summary>
    void Start()
    {
        if (gmeTcpClient.GetComponent<TcpClient_S>() != null)
        {
            InputFieldIP.text = gmeTcpClient.GetComponent<TcpClient_S>().strIP;
            InputFieldPort.text = gmeTcpClient.GetComponent<TcpClient_S>().strPort;
        }
    }


    /// <summary>
    /// //////点击“确定”按钮时，程序执行的操作。
    /// </summary>
    public void OnButtonOKClick( ) {
        gmeTcpClient.GetComponent<TcpClient_S>().strIP = InputFieldIP.text;
        gmeTcpClient.GetComponent<TcpClient_S>().strPort = InputFieldPort.text;
        gmeTcpClient.GetComponent<TcpClient_S>().InitSocket();

        FileStream sFileStream = null;
        StreamWriter sStreamWriter = null;
        try {
            sFileStream = new FileStream( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ) + "\\Config.ini", FileMode.OpenOrCreate);
            sStreamWriter = new StreamWriter(sFileStream);
            sStreamWriter.WriteLine(gmeTcpClient.GetComponent<TcpClient_S>().strIP);
            sStreamWriter.WriteLine(gmeTcpClient.GetComponent<TcpClient_S>().strPort);
            sStreamWriter.Flush();
        } catch ( Exception ) {

            Lab3D.ShowMessageBox( "错误", "请选择正确的IP、端口号。", 0, null );
        } finally {
            // The writer is closed before the stream; either may still be null if its construction
            // threw.
            if ( sStreamWriter != null ) {

                sStreamWriter.Close( );
            }
            if ( sFileStream != null ) {

                sFileStream.Close();
            }
        }
        isButtonOKClick = true;
        fTime = Time.realtimeSinceStartup;          //为了让选震实验可以更正确的应用服务器端口，等待一段时间后重启场景

    }

    void Update() {//每一帧执行的操作。
        

        if ( isButtonOKClick ){
            // realtimeSinceStartup ignores Time.timeScale, so the delay still elapses while the
            // game is paused.
            if ( Time.realtimeSinceStartup- fTime >  0.3f ){

                Destroy( gameObject );
                Scene sActiveScene = SceneManager.GetActiveScene();
                SceneManager.LoadScene( sActiveScene.name);             //重启场景
            }
        }
    }

    

    public void OnButtonQuitClick( ) {
        //退出程序。
        Application.Quit();
    }

}
