/*
 * Carries a link's URL and title, which can be attached to a hunting tip by id.
 */
namespace pelledor.common.DTOs
{
    using System;
    public class UrlTitleDTO : EntityDTO
    {
        public string Url { get; set; }

        public string Title { get; set; }

        public Guid? HuntTipsId { get; set; } 
    }
}
