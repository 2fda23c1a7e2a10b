/*
 * Loads the seeded Products query definition through MetaCommand's four lookups and checks that
 * they agree, then shows that the CUD definition is cached under the query's id. The cache is
 * static and shared between tests, so the second test clears it first to make the first
 * GetMetaCUDCommand a real load.
 */
using System;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Cache;
using Xunit;

namespace CybeVel.Tests.Data
{
    // Loading a query definition by name, id, control id and control code; the cached
    // definition served on the second load.
    [Collection("Database")]
    public class DefinitionTests
    {
        public DefinitionTests(DatabaseFixture db)
        {
            db.Connect();
        }

        [Fact]
        public void LoadsTheSameDefinitionByNameIdControlAndCode()
        {
            MetaCommand mq = MetaCommand.GetMetaQueryByName("Products");
            Assert.Equal(Seed.ProductsQuery, mq.QueryID);
            Assert.Equal("ProductID", mq.GUIDField);
            Assert.Equal("Products", mq.UniqueTable);
            Assert.Equal(IdRepository.METALIST_METACOMMANDTYPE_SELECT, mq.CommandTypeID);
            Assert.Equal(IdRepository.METALIST_METACOMMANDCLASS_READ, mq.CommandClassID);
            Assert.Equal("MQ_90001", mq.MetaQuerieCD);
            Assert.Equal(Seed.ProductsControl, mq.MetaControlID);
            Assert.Equal("Products", mq.Caption);
            Assert.True(mq.AllowCreate && mq.AllowRead && mq.AllowUpdate);
            // Products is a top-level query, with no parent definition.
            Assert.Null(mq.ParentID);

            Assert.Equal("Products", MetaCommand.GetMetaQueryById(Seed.ProductsQuery).QueryName);
            Assert.Equal("Products", MetaCommand.GetMetaQueryByControlID(Seed.ProductsControl).QueryName);
            Assert.Equal("Products", MetaCommand.GetMetaQueryByCode("MQ_90001").QueryName);
            Assert.Equal("Products", MetaCommand.GetMetaQueryByName("Products", "CybeVel").QueryName);

            // An unknown code gives null, while an unknown name throws; Assert.Throws requires
            // exactly Exception, not a subclass.
            Assert.Null(MetaCommand.GetMetaQueryByCode("MQ_00000"));
            Assert.Throws<Exception>(() => MetaCommand.GetMetaQueryByName("NoSuchQuery"));
        }

        [Fact]
        public void TheSecondLoadOfACommandDefinitionComesFromTheCache()
        {
            CacheExt.ClearCache();
            MetaCommand products = MetaCommand.GetMetaQueryByName("Products");

            MetaCommand first = products.GetMetaCUDCommand();
            Assert.Equal("Products_CUD", first.QueryName);
            // The cache key is the reading query's id as text, not the CUD command's own, and the
            // next call returns the very same object.
            Assert.Same(first, CacheExt.GetCacheObject(products.QueryID.ToString()));
            Assert.Same(first, products.GetMetaCUDCommand());
        }
    }
}
