/*
 * Serves a GET endpoint that loads a 360-image record by id, maps it to a response model and keeps
 * only one language's titles, contents, short infos, audios and videos in each view. When no
 * language code is given, the record's primary language is used. The filtering runs inside a
 * lambda passed to the base controller's ExecuteFunction.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GALREVAN.ContentService.Apis.Models;
using GALREVAN.ContentService.Business;
using GALREVAN.ContentService.Entities;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Utils;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities;
using GALREVAN.Framework.LoggingConfiguration.Extensions;
using System.Linq;

namespace GALREVAN.ContentService.Apis.Controllers
{
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/img360")]
    [ApiController]
    public class Img360InfoController : ApiControllerBase
    {
        private readonly IImg360InfoService _img360InfoService;

        public Img360InfoController(IImg360InfoService img360InfoService, IHttpRequestHelper httpRequestHelper, ILogger<Img360InfoController> logger)
            : base(httpRequestHelper, logger)
        {
            _img360InfoService = img360InfoService;
        }

        /// <summary>
        /// The language code is optional; a request without it gets the record's primary language.
        /// </summary>
        [HttpGet("{id}")]
        [ProducesResponseType(typeof(Framework.ApiUtils.Responses.ResponseObject<Img360InfoResponseModel>), StatusCodes.Status200OK)]
        public async Task<IActionResult> GetByIdAsync(Guid id, string languageCode)
        {
            return await ExecuteFunction(async () =>
            {
                //Get Img360Info by id
                var img360Info = await _img360InfoService.FindAsync(id);

                //If not present language code, get the model in Primary language 
                if (languageCode is null)
                    languageCode = img360Info.PrimaryLanguage;
                // The mapping happens before filtering, so the loops below replace lists on the
                // response model rather than on the loaded entity.
                var img360InfoModel = img360Info.AutoMap<Img360Info, Img360InfoResponseModel>();

                foreach (var view in img360InfoModel.ViewsObject)
                {
                    // Each list is matched with exact, case-sensitive string equality, so a
                    // request for "EN" against entries tagged "en" gives empty lists. There is no
                    // fallback to the primary language when the requested code has no entries.
                    foreach (var viewInfo in view.ViewInfos)
                    {
                        //Set the Titles in specific language
                        viewInfo.Titles = viewInfo.Titles.Where(x => x.LanguageCode == languageCode).ToList();

                        //Set the Contents in specific language
                        viewInfo.Contents = viewInfo.Contents.Where(x => x.LanguageCode == languageCode).ToList();

                        //Set the ShortInfos in specific language
                        viewInfo.ShortInfos = viewInfo.ShortInfos.Where(x => x.LanguageCode == languageCode).ToList();

                        //Set the Audios in specific language
                        viewInfo.Audios = viewInfo.Audios.Where(x => x.LanguageCode == languageCode).ToList();

                        //Set the Videos in specific language
                        viewInfo.Videos = viewInfo.Videos.Where(x => x.LanguageCode == languageCode).ToList();
                    }
                }

                // The model returned here holds only the filtered per-language lists.
                return img360InfoModel;
            });
        }
    }
}
