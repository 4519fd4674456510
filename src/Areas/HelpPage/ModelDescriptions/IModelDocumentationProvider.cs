/*
 * Contract that supplies documentation text for a reflected member or a type.
 */
using System;
using System.Reflection;

namespace RestApi.Areas.HelpPage.ModelDescriptions
{
    public interface IModelDocumentationProvider
    {
        string GetDocumentation(MemberInfo member);

        string GetDocumentation(Type type);
    }
}
