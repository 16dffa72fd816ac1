using System;
using System.Data;

namespace Quatania.CDManufattiAPP
{
	/// <summary>
	/// The list of structures the user chooses from (ListaManufatti.xml, schema ListaManufatti.xsd): categories
	/// (Cat, Lang) each holding its structures (Nome, Tipo = INSTANCE_TYPES code), nested as in the file.
	/// </summary>
	[Serializable]
	public class Document : DataSet
	{
		public Document()
		{
			DataSetName = "Document";
			DataTable categoria = Tables.Add("Categoria");
			DataColumn id = categoria.Columns.Add("Categoria_Id", typeof(int));
			id.AutoIncrement = true;
			id.ColumnMapping = MappingType.Hidden;
			categoria.Columns.Add("Cat", typeof(string));
			categoria.Columns.Add("Lang", typeof(string));
			categoria.PrimaryKey = new[] { id };
			DataTable manufatto = Tables.Add("Manufatto");
			manufatto.Columns.Add("Nome", typeof(string));
			manufatto.Columns.Add("Tipo", typeof(int));
			manufatto.Columns.Add("Categoria_Id", typeof(int)).ColumnMapping = MappingType.Hidden;
			Relations.Add("Categoria_Manufatto", id, manufatto.Columns["Categoria_Id"]).Nested = true;
		}
	}
}
