/*
 * The concrete textbook controller keeps the base routes and implements ITextbooksAppService, so
 * every member of that interface must have a matching action before the project compiles.
 */
using Asp.Versioning;
using RenraTia.Shared;
using RenraTia.TextbookInfo;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;
using Volo.Abp.Domain.Entities;

namespace RenraTia.Controllers.TextbookInfo;

[RemoteService(IsEnabled = true)]
[Area("app")]
[ControllerName("Textbook")]
[Route("api/app/textbooks")]
public class TextbookController : TextbookControllerBase, ITextbooksAppService
{
    public TextbookController(ITextbooksAppService textbooksAppService) : base(textbooksAppService)
    {
    }
}
