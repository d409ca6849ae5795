/*
 * Generic base for the device and activation app services. Every public call first checks the
 * permission string the subclass passes in. Listing builds one EF query from the shared filters,
 * lets the subclass add its own through FilterMore, and orders the result newest first. Because
 * TEntity derives from TDto, an entity is returned as the DTO without mapping. Create and update
 * map their input onto entities. CreationTime is reached by name through EF.Property, because the
 * shared DTO base does not declare it.
 */
namespace Ixtetor.Galralin.IdentityDevice.Devices;

/// <summary>The calls the device and activation app services share; each checks the service's permission.</summary>
public abstract class DeviceAppServiceBase<TEntity, TDto, TCreateDto, TUpdateDto, TListInput>(
    IdentityDeviceDbContext dbContext, IMapper mapper, PermissionChecker permissionChecker, string permission)
    where TDto : DeviceInfoDto
    where TEntity : class, TDto
    where TListInput : GetDeviceListInputBase
{
    private const string CreationTime = nameof(DeviceDto.CreationTime);

    protected void CheckPermission() => permissionChecker.Check(permission);

    protected abstract IQueryable<TEntity> FilterMore(IQueryable<TEntity> query, TListInput input);

    public async Task<PagedResultDto<TDto>> GetListAsync(TListInput input)
    {
        CheckPermission();
        var items = await GetFilteredListAsync(input);
        // The list is not paged, so TotalCount always equals the number of items returned.
        return new PagedResultDto<TDto>(items.Count, items);
    }

    protected async Task<List<TDto>> GetFilteredListAsync(TListInput input)
    {
        var text = input.FilterText;
        // Turns the ToDate day into an exclusive upper bound. A ToDate at any time on day D gives
        // midnight starting D+1, so all of day D is included.
        var toDate = input.ToDate?.Date.AddDays(1);
        // Each condition is skipped when its filter is null. FilterText matches DeviceId, Name or
        // Model as a substring.
        var query = dbContext.Set<TEntity>()
            .Where(d => text == null || d.DeviceId.Contains(text) || d.Name!.Contains(text) || d.Model!.Contains(text))
            .Where(d => input.UserId == null || d.UserId == input.UserId)
            .Where(d => input.DeviceId == null || d.DeviceId.Contains(input.DeviceId))
            .Where(d => input.Name == null || d.Name!.Contains(input.Name))
            .Where(d => input.Os == null || d.Os!.Contains(input.Os))
            .Where(d => input.Model == null || d.Model!.Contains(input.Model))
            .Where(d => input.Type == null || d.Type == input.Type)
            .Where(d => input.OtherInfo == null || d.OtherInfo!.Contains(input.OtherInfo))
            .Where(d => input.FromDate == null || EF.Property<DateTime>(d, CreationTime) >= input.FromDate)
            .Where(d => toDate == null || EF.Property<DateTime>(d, CreationTime) < toDate);
        // The subclass filters are applied after the shared ones, and ordering comes last so that
        // it covers the whole query.
        return [.. await FilterMore(query, input).OrderByDescending(d => EF.Property<DateTime>(d, CreationTime)).ToListAsync()];
    }

    public async Task<TDto> GetAsync(Guid id)
    {
        CheckPermission();
        return await FindAsync(id);
    }

    public async Task<TDto> CreateAsync(TCreateDto input)
    {
        CheckPermission();
        var entity = mapper.Map<TEntity>(input);
        // CreationTime is set through the change-tracker entry by name, in local time, because
        // TEntity is not known to have that property.
        dbContext.Add(entity).Property(CreationTime).CurrentValue = DateTime.Now;
        await dbContext.SaveChangesAsync();
        // Returned as-is, now carrying its new key, because TEntity derives from TDto.
        return entity;
    }

    public async Task<TDto> UpdateAsync(Guid id, TUpdateDto input)
    {
        CheckPermission();
        var entity = await FindAsync(id);
        // Copies the input onto the tracked entity, so SaveChangesAsync writes only the changed
        // columns.
        mapper.Map(input, entity);
        await dbContext.SaveChangesAsync();
        return entity;
    }

    /// <summary>
    /// FindAsync looks among tracked entities before querying. An unknown id throws
    /// KeyNotFoundException.
    /// </summary>
    private async Task<TEntity> FindAsync(Guid id) => await dbContext.Set<TEntity>().FindAsync(id) ?? throw new KeyNotFoundException();
}
