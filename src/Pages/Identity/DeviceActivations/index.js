(() => {
    const service = identityDevice.deviceActivations;
    const reload = galralin.dataTable(document.getElementById('DeviceActivationsTable'),
        ['userId', 'deviceId', 'name', 'os', 'model', 'type', 'refId', 'status', 'otherInfo', a => new Date(a.creationTime).toLocaleString()],
        activation => galralin.openModal('/Identity/DeviceActivations/EditModal?id=' + activation.id, reload),
        () => service.getList(identityDevice.filters.get()));
    identityDevice.filters.bind(reload);
    document.getElementById('NewDeviceActivationButton').onclick = () => galralin.openModal('/Identity/DeviceActivations/CreateModal', reload);
    document.getElementById('ExportToExcelButton').onclick = () =>
        location.href = service.getListAsExcelFileUrl(identityDevice.filters.get());
})();
