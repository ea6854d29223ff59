/*
 * Maps rows of the WAPROERP_US_DATABASE_GUIDS table, pairing each database's GUID with its name
 * and numeric id through column attributes.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace PELSANIA.RALSAVEL.Common.Model.WaproUpdate
{
    [Table("WAPROERP_US_DATABASE_GUIDS")]
    public class DatabaseGuid
    {
        [Column("database_guid")]
        public Guid Guid { get; set; }

        [Column("database_name")]
        public string DbName { get; set; }

        [Column("database_id")]
        public int Id { get; set; }
    }
}
