/*
 * Exposes POST endpoints that pass either the raw request body or the parameters query value to
 * the Tools helpers, and return whatever those helpers produce.
 */
using RestApi.App_Start;
using System.Data;
using System.Threading.Tasks;
using System.Web.Http;

namespace RestApi.Controllers
{
    public class ToolsController : ApiController
    {
        [HttpPost, Route("api/generic")]
        public async Task<DataTable> Generic()
        {
            return Tools.genericGet(await Request.Content.ReadAsStringAsync());
        }

        [HttpPost, Route("api/upload")]
        public async Task<IHttpActionResult> Upload(string parameters)
        {
            // The whole body is read as bytes. FileUpload signals failure by returning false and
            // filling ErrorMessage, which becomes a 400 response.
            byte[] data = await Request.Content.ReadAsByteArrayAsync();
            string ErrorMessage = "";
            if (Tools.FileUpload(data, parameters, ref ErrorMessage))
                return Ok(true);
            return BadRequest(ErrorMessage);
        }

        [HttpPost, Route("api/encrypt")]
        public object Encrypt(string parameters)
        {
            // Encrypt and Decrypt differ only in the mode string they pass.
            return Tools.EncryptDecrypt(parameters, "Encrypt");
        }

        [HttpPost, Route("api/decrypt")]
        public object Decrypt(string parameters)
        {
            return Tools.EncryptDecrypt(parameters, "Decrypt");
        }
    }
}
