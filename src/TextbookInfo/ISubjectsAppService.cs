/*
 * The application service of subjects.
 */
using RenraTia.Shared;

namespace RenraTia.TextbookInfo;

public interface ISubjectsAppService
    : ICrudAppService<SubjectDto, SubjectDto, GetSubjectsInput, SubjectCreateDto, SubjectUpdateDto, SubjectExcelDownloadDto>
{
}
