/*
 * Turns each API call into one blocking HTTP request through one shared HttpClient and maps the
 * reply to an Error. Each public method builds its JSON body or query string, then hands Send the
 * operation's failure code and a callback that copies fields of the answer into locals. The method
 * writes its ref parameters only when the code is SUCCESS, so a failed call leaves the caller's
 * token, lists and status untouched.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AuthHelper;
using ClientAppGUI;

namespace ClientIPC
{
    /// <summary>
    /// Synchronous client of the server's REST API at BaseAddress: each operation is the endpoint
    /// BaseAddress + "/" + its name, answered in JSON. A signed-in call sends the session's token as
    /// "Authorization: token ...". A refused call answers {"error": message, "code": ClientAppError
    /// name}; a code the client does not know becomes the operation's own failure code. A transport
    /// failure throws, as in the REST gateway of the web client.
    /// </summary>
    class ClientRESTConsumer : ClientRestInterface
    {
        private readonly string BaseAddress;
        private readonly HttpClient client = new HttpClient();

        public ClientRESTConsumer(string address)
        {
            BaseAddress = address.TrimEnd('/');
            // Set once here, this Accept header goes with every request this client sends.
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public Error HandshakeRequest(string requestBase64, ref string token, ref string responseBase64)
        {
            string newToken = null, data = null;
            // The token travels in the body and, when not null or empty, also in Send's
            // Authorization header; in the first round only the body carries it.
            JObject body = new JObject { ["Token"] = token, ["Data"] = requestBase64 };
            Error error = Send(HttpMethod.Post, "HandshakeRequest", token, body, ClientAppError.ACCESS_DENIED, answer =>
            {
                newToken = (string)answer["Token"];
                // A missing Data becomes the empty string, which signals a completed sign-in.
                data = (string)answer["Data"] ?? string.Empty;
            });
            if (error.Code == ClientAppError.SUCCESS)
            {
                token = newToken;
                responseBase64 = data;
            }
            return error;
        }

        public Error GetShareConfiguration(ref List<RESTShareConfigInfo> sharePolicyList, string token, AuthInterface clientContext)
        {
            List<RESTShareConfigInfo> shares = null;
            Error error = Send(HttpMethod.Get, "GetShareConfiguration", token, null, ClientAppError.SHARE_CONFIG_FAILED, answer =>
            {
                // An answer that is not a JSON array fails this cast with InvalidCastException,
                // which Send reports as INVALID_RESPONSE.
                shares = ((JArray)answer).ToObject<List<RESTShareConfigInfo>>();
            });
            if (error.Code == ClientAppError.SUCCESS)
            {
                sharePolicyList = shares;
            }
            return error;
        }

        public Error GetJobStatus(JobInfo jobInfo, string token, AuthInterface clientContext, ref JobInfo jobStatus)
        {
            JobInfo status = null;
            // Escaping keeps characters such as '&' or spaces in the guid from splitting the query
            // string.
            Error error = Send(HttpMethod.Get, "GetJobStatus?JobGuid=" + Uri.EscapeDataString(jobInfo.JobGuid), token, null, ClientAppError.JOB_STATUS_FAILED, answer =>
            {
                // A missing Status makes answer["Status"] null, and the NullReferenceException
                // becomes INVALID_RESPONSE in Send.
                status = new JobInfo
                {
                    JobGuid = (string)answer["JobGuid"],
                    Status = answer["Status"].ToObject<JobStatus>(),
                    // The statistics are kept as their JSON text, which the details dialog reads.
                    Statistics = answer["Statistics"] is JObject statistics ? statistics.ToString(Formatting.None) : null
                };
            });
            if (error.Code == ClientAppError.SUCCESS)
            {
                jobStatus = status;
            }
            return error;
        }

        public Error StartQueuingJob(string jobGuid, string policyGuid, List<RESTFileEntry> files, string token, AuthInterface clientContext)
        {
            JObject body = new JObject { ["JobGuid"] = jobGuid, ["PolicyGuid"] = policyGuid, ["Files"] = JArray.FromObject(files) };
            return Send(HttpMethod.Post, "StartQueuingJob", token, body, ClientAppError.JOB_QUEUE_FAILED, null);
        }

        public Error CancelJob(string jobGuid, string token, AuthInterface clientContext)
        {
            JObject body = new JObject { ["JobGuid"] = jobGuid };
            return Send(HttpMethod.Post, "CancelJob", token, body, ClientAppError.JOB_CANCEL_FAILED, null);
        }

        /// <summary>
        /// Sends one request and reads a successful answer with read. An answer that is not the
        /// API's JSON, or that read cannot take, is INVALID_RESPONSE (WRONG_URI when the address
        /// is not found).
        /// </summary>
        private Error Send(HttpMethod method, string operation, string token, JObject body, ClientAppError failure, Action<JToken> read)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(method, BaseAddress + "/" + operation))
            {
                if (!string.IsNullOrEmpty(token))
                {
                    // The header reads "Authorization: token <value>", with "token" as the scheme.
                    request.Headers.Authorization = new AuthenticationHeaderValue("token", token);
                }
                if (body != null)
                {
                    request.Content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json");
                }
                // GetResult blocks the calling thread and rethrows the request's own exception; a
                // transport failure such as HttpRequestException is not in the filter below and
                // reaches the caller.
                using (HttpResponseMessage response = client.SendAsync(request).GetAwaiter().GetResult())
                {
                    string text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    string invalid = "Invalid response from '" + request.RequestUri + "': " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    try
                    {
                        JToken answer = JToken.Parse(text);
                        // The error field is checked before the status code, so a refusal sent
                        // with a 401 or 500 still yields the server's code and message.
                        if (answer is JObject && answer["error"] != null)
                        {
                            ClientAppError code;
                            // A missing code casts to null and fails to parse, like an unknown
                            // name: "code":"XYZ" gives the operation's own failure code.
                            if (!Enum.TryParse((string)answer["code"], out code))
                            {
                                code = failure;
                            }
                            return new Error { Code = code, Message = (string)answer["error"] };
                        }
                        // Reached by valid JSON without an error field on a failing status; a 404
                        // with a JSON body therefore gets the failure code, not WRONG_URI.
                        if (!response.IsSuccessStatusCode)
                        {
                            return new Error { Code = failure, Message = invalid };
                        }
                        // An exception of the listed types thrown by read is caught below; the
                        // callers' locals may be half set, but they are discarded because nothing
                        // is copied without SUCCESS.
                        read?.Invoke(answer);
                        return new Error();
                    }
                    catch (Exception ex) when (ex is JsonException || ex is InvalidCastException || ex is ArgumentException || ex is NullReferenceException)
                    {
                        // Typically an empty or HTML body, which JToken.Parse rejects with a
                        // JsonException.
                        ClientAppError code = response.StatusCode == HttpStatusCode.NotFound ? ClientAppError.WRONG_URI : ClientAppError.INVALID_RESPONSE;
                        return new Error { Code = code, Message = invalid };
                    }
                }
            }
        }
    }
}
