/*
 * Answer shape for one record: Id, PrimaryLanguage and the parsed views, leaving out the raw Views
 * string.
 */
using System;
using System.Collections.Generic;
using GALREVAN.ContentService.Entities;

namespace GALREVAN.ContentService.Apis.Models
{
    public class Img360InfoResponseModel
    {
        public Guid Id { get; set; }
        public string PrimaryLanguage { get; set; }
        public List<Img360View> ViewsObject { get; set; }
    }
}
