/*
 * Replaces every null cell in a DataTable, in place, with a placeholder chosen by the column's
 * data type, and returns the same table instance.
 */
using Entidad;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Dao
{
    class Validaciones
    {
        //Funcion para verificar las celdas del datagrid o datatables, si las celdas vienen como null este los conviete en ceros "0" en el caso de las fechas se coloca una por default
        public DataTable Eliminar_Nulos_En_Dataset(DataTable dt_Table)
        {
            foreach (DataRow row in dt_Table.Rows)
            {
                foreach (DataColumn col in dt_Table.Columns)
                {
                    // Only DBNull cells are changed; cells that already hold a value are left as
                    // they are.
                    if (row.IsNull(col.ColumnName))
                    {
                        // The switch matches the short CLR type name, so System.Decimal gives
                        // "Decimal". A column whose type name has no case here, such as Int64,
                        // keeps its null.
                        switch (col.DataType.Name)
                        {

                            case "Decimal":
                            case "Int32":
                            case "Double":
                            case "Single":
                            case "Float":
                            case "Byte":
                                // The int 0 is converted to the column's own type, giving 0m in a
                                // Decimal column.
                                row[col.ColumnName] = 0;
                                break;
                            case "String":
                            case "Char":
                            case "nVarChar":
                            case "Memo":
                            case "Short":
                                row[col.ColumnName] = " ";
                                break;
                            case "DateTime":
                                row[col.ColumnName] = "01/01/1900";
                                break;
                            case "Boolean":
                                // The text "False" is stored as the Boolean false in the column.
                                row[col.ColumnName] = "False";
                                break;
                        }
                    }


                }


            }
            return dt_Table;
        }



    }
}
