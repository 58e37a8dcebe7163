/*
 * Stand-in for Volo.Abp.AspNetCore.Mvc: the controller bases and the MVC setup the RenraTia
 * controllers expect (body binding on remote services, uploaded and returned files, error replies).
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Content;
using Volo.Abp.ExceptionHandling;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

/// <summary>
/// This stub holds only LocalizationResource; ABP's base also exposes services such as the current
/// user, the localizer and the object mapper.
/// </summary>
public abstract class AbpControllerBase : ControllerBase
{
    public Type? LocalizationResource { get; set; }
}

public abstract class AbpController : Controller
{
}

public class AbpAspNetCoreMvcModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddControllers(options =>
        {
            options.Conventions.Add(new RemoteServiceBodyConvention());
            options.ModelBinderProviders.Insert(0, new RemoteStreamContentModelBinder());
            options.Filters.Add(new AbpMvcFilter());
        });
    }
}

/// <summary>
/// A complex parameter of a POST or PUT action on a [RemoteService] controller comes from the JSON body.
/// </summary>
internal class RemoteServiceBodyConvention : IApplicationModelConvention
{
    public void Apply(ApplicationModel application)
    {
        var actions = application.Controllers
            .Where(c => c.ControllerType.IsDefined(typeof(RemoteServiceAttribute), true))
            .SelectMany(c => c.Actions)
            .Where(a => a.Attributes.Any(x => x is HttpPostAttribute or HttpPutAttribute));
        foreach (var parameter in actions.SelectMany(a => a.Parameters)
                     .Where(p => p.ParameterType.IsClass && p.BindingInfo?.BindingSource == null))
        {
            parameter.BindingInfo = new BindingInfo { BindingSource = BindingSource.Body };
        }
    }
}

/// <summary>
/// Binds an IRemoteStreamContent parameter from the uploaded multipart file.
/// </summary>
internal class RemoteStreamContentModelBinder : IModelBinderProvider, IModelBinder
{
    public IModelBinder? GetBinder(ModelBinderProviderContext context) =>
        context.Metadata.ModelType == typeof(IRemoteStreamContent) ? this : null;

    public async Task BindModelAsync(ModelBindingContext bindingContext)
    {
        var request = bindingContext.HttpContext.Request;
        if (!request.HasFormContentType)
        {
            return;
        }

        var form = await request.ReadFormAsync();
        var file = form.Files.GetFile(bindingContext.FieldName) ?? form.Files.FirstOrDefault();
        if (file != null)
        {
            bindingContext.Result = ModelBindingResult.Success(
                new RemoteStreamContent(file.OpenReadStream(), file.FileName, file.ContentType));
        }
    }
}

/// <summary>
/// Answers an invalid model with 400, writes an IRemoteStreamContent result as a file and turns an
/// IHasHttpStatusCode exception into its status with {"error":{"message":...}}.
/// </summary>
internal class AbpMvcFilter : IActionFilter, IResultFilter, IExceptionFilter
{
    public void OnActionExecuting(ActionExecutingContext context)
    {
        if (!context.ModelState.IsValid)
        {
            var message = string.Join("；", context.ModelState
                .SelectMany(s => s.Value!.Errors.Select(e => $"{s.Key}: {e.ErrorMessage}")));
            context.Result = Error(400, "请求参数无效：" + message);
        }
    }

    public void OnActionExecuted(ActionExecutedContext context)
    {
    }

    public void OnResultExecuting(ResultExecutingContext context)
    {
        if (context.Result is ObjectResult { Value: IRemoteStreamContent content })
        {
            context.Result = new FileStreamResult(content.GetStream(), content.ContentType ?? "application/octet-stream")
            {
                FileDownloadName = content.FileName
            };
        }
    }

    public void OnResultExecuted(ResultExecutedContext context)
    {
    }

    public void OnException(ExceptionContext context)
    {
        // Other exceptions are left unhandled here, whereas ABP's exception filter turns them into
        // an error reply, by default with status 500.
        if (context.Exception is IHasHttpStatusCode hasStatusCode)
        {
            context.Result = Error(hasStatusCode.HttpStatusCode, context.Exception.Message);
            context.ExceptionHandled = true;
        }
    }

    /// <summary>
    /// The error body holds only a message; ABP's error reply also carries a code, details and
    /// validation errors.
    /// </summary>
    private static ObjectResult Error(int statusCode, string message) =>
        new(new { error = new { message } }) { StatusCode = statusCode };
}
