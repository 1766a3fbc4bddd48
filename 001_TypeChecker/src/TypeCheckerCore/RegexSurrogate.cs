/*
 * Lets a data contract serializer carry Regex values by replacing each Regex with a RegexData
 * holding its pattern and options when writing, and building a new Regex from that pair when
 * reading. Every other type and object passes through unchanged.
 */
using System;
using System.CodeDom;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace TypeCheckerCore
{
    /// <summary>
    /// Serializes the regular expressions of a type checker (variables and values) as their pattern and options:
    /// Mono's <see cref="Regex"/> is not serializable.
    /// </summary>
    internal class RegexSurrogate : IDataContractSurrogate
    {
        [DataContract(Name = "Regex", Namespace = "http://geap/typechecker/v01")]
        private class RegexData
        {
            [DataMember]
            public string Pattern { get; set; }

            [DataMember]
            public RegexOptions Options { get; set; }
        }

        /// <summary>
        /// Only the exact Regex type is redirected to RegexData; derived types and all others keep
        /// their own contract.
        /// </summary>
        public Type GetDataContractType(Type type) => type == typeof(Regex) ? typeof(RegexData) : type;

        /// <summary>
        /// Regex.ToString returns the pattern the instance was built with, so pattern and options
        /// round-trip through the constructor in GetDeserializedObject.
        /// </summary>
        public object GetObjectToSerialize(object obj, Type targetType)
            => obj is Regex regex ? new RegexData { Pattern = regex.ToString(), Options = regex.Options } : obj;

        public object GetDeserializedObject(object obj, Type targetType)
            => obj is RegexData data ? new Regex(data.Pattern, data.Options) : obj;

        /// <summary>
        /// The export and import hooks add no custom data and leave imported types as they are.
        /// </summary>
        public object GetCustomDataToExport(MemberInfo memberInfo, Type dataContractType) => null;

        public object GetCustomDataToExport(Type clrType, Type dataContractType) => null;

        public void GetKnownCustomDataTypes(Collection<Type> customDataTypes)
        {
        }

        public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, object customData) => null;

        public CodeTypeDeclaration ProcessImportedType(CodeTypeDeclaration typeDeclaration, CodeCompileUnit compileUnit) => typeDeclaration;
    }
}
