/*
 * Sends JSON POST requests to a web API to add scores and emails and to fetch the ranking. Each
 * public method serializes its argument with Json.NET and starts CallWebApi as a coroutine on this
 * object. The coroutine builds the endpoint URL from the base address and the action name, waits
 * for the request, and passes the cleaned response text to the callback, or an empty string on
 * error. One instance is kept across scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Gerencia o servidor, manipulando as respostas, pedindo informações aos webapi, etc...
/// </summary>
public class ManagerServer : MonoBehaviour {
    /// <summary>
    /// Member names become URL path segments through ToString, so renaming a member changes the
    /// endpoint it calls.
    /// </summary>
    public enum WebApiAction {
        addscore,
        getranking,
        addemail,
    }

    private string _ssttoken;
    public string _urlWebapi = "http://scores-server.example/";

    // Singleton ==========
    public static ManagerServer Instance { get; private set; }

    void Awake() {
        // Singleton ==========
        if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else {
            if (this != Instance)
                Destroy(gameObject);
        }
    }

    /// <summary>
    /// Chama o web api, recebendo uma ação para executar
    /// </summary>
    /// <param name="json">json a ser enviado</param>
    /// <param name="action">ação a ser chamada na webapi</param>
    /// <param name="callback">Parâmetro de retorno</param>
    public IEnumerator CallWebApi(string json, WebApiAction action, System.Action<string> callback) {
        // For example, getranking gives the base address followed by api/getranking.
        string urlServer = string.Format("{0}api/{1}", _urlWebapi, action.ToString());
        byte[] body = System.Text.Encoding.UTF8.GetBytes(json);
        Dictionary<string, string> headers = new Dictionary<string, string>() { { "Content-Type", "application/json" } };

        Debug.Log(urlServer);
        Debug.Log(body);

        // Passing a body makes WWW send a POST; the yield below resumes the coroutine once the
        // response or an error has arrived.
        WWW objWww = new WWW(urlServer, body, headers);

        yield return objWww;

        if (string.IsNullOrEmpty(objWww.error)) {
            string jsonRet = FormataJSON(objWww.text);
            callback(jsonRet);
        }
        else {
            Debug.LogError("objWww: " + objWww.error);
            // Callers get an empty string on any request error, so they must treat an empty string
            // as a failure.
            callback(string.Empty);
        }
        objWww.Dispose();
    }

    private string GetAgentPlayer() {
        return "Android";
    }

    private string GetVersion() {
        return "V1";
    }

    /// <summary>
    /// Removes every backslash, drops the first character if any quote is present, then drops the
    /// last character if a quote still remains; for example, "[{\"A\":1}]" (with its outer quotes)
    /// becomes [{"A":1}]. Text without quotes, including an empty string, is returned unchanged
    /// apart from backslash removal.
    /// </summary>
    public string FormataJSON(string value) {
        string ret = value;

        if (ret.IndexOf("\\") > -1) {
            ret = ret.Replace("\\", string.Empty);
        }
        if (ret.IndexOf("\"") > -1) {
            ret = ret.Substring(1, ret.Length - 1);
        }
        if (ret.LastIndexOf("\"") > -1) {
            ret = ret.Substring(0, ret.Length - 1);
        }

        return ret;
    }

    public void AddNewScore(string name, int points, int shipId, System.Action<string> callback) {
        ScoreModel score = new ScoreModel();
        score.Name = name;
        score.Points = points;
        score.ShipId = shipId;

        string json = JsonConvert.SerializeObject(score);
        StartCoroutine(CallWebApi(json, WebApiAction.addscore, callback));
    }

    public void GetRanking(int amount, System.Action<string> callback) {
        // A bare number is sent as the body; for example, 10 serializes to 10.
        string json = JsonConvert.SerializeObject(amount);
        StartCoroutine(CallWebApi(json, WebApiAction.getranking, callback));
    }

    public void AddNewEmail(string email, System.Action<string> callback) {
        // The email is serialized as a quoted JSON string, not as an object.
        string json = JsonConvert.SerializeObject(email);
        StartCoroutine(CallWebApi(json, WebApiAction.addemail, callback));
    }
}
