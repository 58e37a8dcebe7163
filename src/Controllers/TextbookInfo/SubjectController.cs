/*
 * The concrete subject controller carries the same routing attributes as its base. Because it
 * implements ISubjectsAppService, the compiler requires an action for every service member.
 */
using Asp.Versioning;
using RenraTia.Shared;
using RenraTia.TextbookInfo;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Content;

namespace RenraTia.Controllers.TextbookInfo;

[RemoteService(IsEnabled = true)]
[Area("app")]
[ControllerName("Subject")]
[Route("api/app/subjects")]
public class SubjectController : SubjectControllerBase, ISubjectsAppService
{
    public SubjectController(ISubjectsAppService subjectsAppService) : base(subjectsAppService)
    {
    }
}
